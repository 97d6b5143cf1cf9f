/*
 * Keeps the editor's per-case zone selections and per-set field geometry in step with the form's
 * controls, for cases and field sets 5 to 16. Combo handlers write zone numbers into ps.caseset
 * and clear bSaved. A preview click first calls SerializeNow while iCurrentFieldSet still names
 * the old set, then switches the index and calls smallViewPaint. smallViewPaint reloads fsCurrent
 * from ps.alFieldSets, converts it to screen points and repaints every preview. saveRedoOrUndoStep
 * pushes a copy of fsCurrent's zones onto the current set's undo list, and btClear5 resets the
 * current set to empty geometry.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;


namespace LS
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Control numbers count from 1 and caseset indexes from 0, so cmbC6 writes caseset[5]. An
        /// enabled case stores SelectedIndex + 1, leaving 0 for "no zone": index 0 stores 1 and
        /// index 3 stores 4.
        /// </summary>
        private void cmbC6z2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // bEnabled is read at the moment the selection changes. These handlers write zone
            // values only on a selection change, so enabling the case later does not by itself
            // update bZ2.
            if (ps.caseset[5].bEnabled)
            {   
                // With no selection, SelectedIndex is -1 and the stored value becomes 0, the same
                // value a disabled case gets. In the default unchecked context the byte cast keeps
                // only the low 8 bits, so an index of 255 would store 0.
                ps.caseset[5].bZ2 = (byte)(cmbC6z2.SelectedIndex + 1);
            }
            else
            {
                ps.caseset[5].bZ2 = 0;
            }
            // bSaved is cleared on both branches, so even a change on a disabled case marks the
            // settings as changed.
            this.bSaved = false;
        }

        /// <summary>
        /// Same rule for zone 3 of case 6: enabled stores SelectedIndex + 1, disabled stores 0.
        /// </summary>
        private void cmbC6z3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ps.caseset[5].bEnabled)
            {
                ps.caseset[5].bZ3 = (byte)(cmbC6z3.SelectedIndex + 1);
            }
            else
            {
                ps.caseset[5].bZ3 = 0;
            }
            this.bSaved = false;
        }

        /// <summary>
        /// Zone 4 of case 6 follows the same mapping into caseset[5].bZ4.
        /// </summary>
        private void cmbC6z4_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ps.caseset[5].bEnabled)
            {
                ps.caseset[5].bZ4 = (byte)(cmbC6z4.SelectedIndex + 1);
            }
            else
            {
                ps.caseset[5].bZ4 = 0;
            }
            this.bSaved = false;
        }

        /// <summary>
        /// Case 7 maps to caseset[6]; zone 1 stores the 1-based combo position, or 0 while the case
        /// is disabled.
        /// </summary>
        private void cmbC7z1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ps.caseset[6].bEnabled)
            {
                ps.caseset[6].bZ1 = (byte)(cmbC7z1.SelectedIndex + 1);
            }
            else
            {
                ps.caseset[6].bZ1 = 0;
            }
            this.bSaved = false;
        }

        /// <summary>
        /// Zone 2 of case 7: picking the second item (index 1) stores 2 in bZ2.
        /// </summary>
        private void cmbC7z2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ps.caseset[6].bEnabled)
            {
                ps.caseset[6].bZ2 = (byte)(cmbC7z2.SelectedIndex + 1);
            }
            else
            {
                ps.caseset[6].bZ2 = 0;
            }
            this.bSaved = false;
        }

        /// <summary>
        /// Zone 3 of case 7, with the same enable check and 0 fallback.
        /// </summary>
        private void cmbC7z3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ps.caseset[6].bEnabled)
            {
                ps.caseset[6].bZ3 = (byte)(cmbC7z3.SelectedIndex + 1);
            }
            else
            {
                ps.caseset[6].bZ3 = 0;
            }
            this.bSaved = false;
        }

        /// <summary>
        /// Zone 4 of case 7; every branch ends by clearing bSaved.
        /// </summary>
        private void cmbC7z4_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ps.caseset[6].bEnabled)
            {
                ps.caseset[6].bZ4 = (byte)(cmbC7z4.SelectedIndex + 1);
            }
            else
            {
                ps.caseset[6].bZ4 = 0;
            }
            this.bSaved = false;
        }

        /// <summary>
        /// Case 8 is caseset[7]. Zone 1 stores SelectedIndex + 1 when enabled.
        /// </summary>
        private void cmbC8z1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ps.caseset[7].bEnabled)
            {
                ps.caseset[7].bZ1 = (byte)(cmbC8z1.SelectedIndex + 1);
            }
            else
            {
                ps.caseset[7].bZ1 = 0;
            }
            this.bSaved = false;
        }

        /// <summary>
        /// Zone 2 of case 8, using the same 1-based value or 0.
        /// </summary>
        private void cmbC8z2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ps.caseset[7].bEnabled)
            {
                ps.caseset[7].bZ2 = (byte)(cmbC8z2.SelectedIndex + 1);
            }
            else
            {
                ps.caseset[7].bZ2 = 0;
            }
            this.bSaved = false;
        }

        /// <summary>
        /// Zone 3 of case 8: the first item (index 0) stores 1, never 0, so 0 only ever means
        /// disabled or no selection.
        /// </summary>
        private void cmbC8z3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ps.caseset[7].bEnabled)
            {
                ps.caseset[7].bZ3 = (byte)(cmbC8z3.SelectedIndex + 1);
            }
            else
            {
                ps.caseset[7].bZ3 = 0;
            }
            this.bSaved = false;
        }

        /// <summary>
        /// Zone 4 of case 8 writes caseset[7].bZ4.
        /// </summary>
        private void cmbC8z4_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ps.caseset[7].bEnabled)
            {
                ps.caseset[7].bZ4 = (byte)(cmbC8z4.SelectedIndex + 1);
            }
            else
            {
                ps.caseset[7].bZ4 = 0;
            }
            this.bSaved = false;
        }

        /// <summary>
        /// Case 9 is caseset[8]. Zone 1 takes the 1-based combo position.
        /// </summary>
        private void cmbC9z1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ps.caseset[8].bEnabled)
            {
                ps.caseset[8].bZ1 = (byte)(cmbC9z1.SelectedIndex + 1);
            }
            else
            {
                ps.caseset[8].bZ1 = 0;
            }
            this.bSaved = false;
        }

        /// <summary>
        /// Zone 2 of case 9, with the same enable check.
        /// </summary>
        private void cmbC9z2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ps.caseset[8].bEnabled)
            {
                ps.caseset[8].bZ2 = (byte)(cmbC9z2.SelectedIndex + 1);
            }
            else
            {
                ps.caseset[8].bZ2 = 0;
            }
            this.bSaved = false;
        }

        /// <summary>
        /// Zone 3 of case 9; a disabled case stores 0 whatever the combo shows.
        /// </summary>
        private void cmbC9z3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ps.caseset[8].bEnabled)
            {
                ps.caseset[8].bZ3 = (byte)(cmbC9z3.SelectedIndex + 1);
            }
            else
            {
                ps.caseset[8].bZ3 = 0;
            }
            this.bSaved = false;
        }

        /// <summary>
        /// Zone 4 of case 9, the last zone byte of caseset[8].
        /// </summary>
        private void cmbC9z4_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ps.caseset[8].bEnabled)
            {
                ps.caseset[8].bZ4 = (byte)(cmbC9z4.SelectedIndex + 1);
            }
            else
            {
                ps.caseset[8].bZ4 = 0;
            }
            this.bSaved = false;
        }

        /// <summary>
        /// Case 10 is caseset[9]. Zone 1 stores SelectedIndex + 1 when enabled.
        /// </summary>
        private void cmbC10z1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ps.caseset[9].bEnabled)
            {
                ps.caseset[9].bZ1 = (byte)(cmbC10z1.SelectedIndex + 1);
            }
            else
            {
                ps.caseset[9].bZ1 = 0;
            }
            this.bSaved = false;
        }

        /// <summary>
        /// Zone 2 of case 10, same mapping.
        /// </summary>
        private void cmbC10z2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ps.caseset[9].bEnabled)
            {
                ps.caseset[9].bZ2 = (byte)(cmbC10z2.SelectedIndex + 1);
            }
            else
            {
                ps.caseset[9].bZ2 = 0;
            }
            this.bSaved = false;
        }

        /// <summary>
        /// Zone 3 of case 10, same mapping and 0 fallback.
        /// </summary>
        private void cmbC10z3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ps.caseset[9].bEnabled)
            {
                ps.caseset[9].bZ3 = (byte)(cmbC10z3.SelectedIndex + 1);
            }
            else
            {
                ps.caseset[9].bZ3 = 0;
            }
            this.bSaved = false;
        }

        /// <summary>
        /// Zone 4 of case 10 writes caseset[9].bZ4.
        /// </summary>
        private void cmbC10z4_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ps.caseset[9].bEnabled)
            {
                ps.caseset[9].bZ4 = (byte)(cmbC10z4.SelectedIndex + 1);
            }
            else
            {
                ps.caseset[9].bZ4 = 0;
            }
            this.bSaved = false;
        }

        /// <summary>
        /// Case 11 is caseset[10]. Zone 1 takes the 1-based combo position.
        /// </summary>
        private void cmbC11z1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ps.caseset[10].bEnabled)
            {
                ps.caseset[10].bZ1 = (byte)(cmbC11z1.SelectedIndex + 1);
            }
            else
            {
                ps.caseset[10].bZ1 = 0;
            }
            this.bSaved = false;
        }

        /// <summary>
        /// Zone 2 of case 11, same rule.
        /// </summary>
        private void cmbC11z2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ps.caseset[10].bEnabled)
            {
                ps.caseset[10].bZ2 = (byte)(cmbC11z2.SelectedIndex + 1);
            }
            else
            {
                ps.caseset[10].bZ2 = 0;
            }
            this.bSaved = false;
        }

        /// <summary>
        /// Zone 3 of case 11: index 2 stores 3.
        /// </summary>
        private void cmbC11z3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ps.caseset[10].bEnabled)
            {
                ps.caseset[10].bZ3 = (byte)(cmbC11z3.SelectedIndex + 1);
            }
            else
            {
                ps.caseset[10].bZ3 = 0;
            }
            this.bSaved = false;
        }

        /// <summary>
        /// Zone 4 of case 11; the settings are marked as changed either way.
        /// </summary>
        private void cmbC11z4_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ps.caseset[10].bEnabled)
            {
                ps.caseset[10].bZ4 = (byte)(cmbC11z4.SelectedIndex + 1);
            }
            else
            {
                ps.caseset[10].bZ4 = 0;
            }
            this.bSaved = false;
        }

        /// <summary>
        /// Case 12 is caseset[11]. Zone 1 stores SelectedIndex + 1 while enabled.
        /// </summary>
        private void cmbC12z1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ps.caseset[11].bEnabled)
            {
                ps.caseset[11].bZ1 = (byte)(cmbC12z1.SelectedIndex + 1);
            }
            else
            {
                ps.caseset[11].bZ1 = 0;
            }
            this.bSaved = false;
        }

        /// <summary>
        /// Zone 2 of case 12, same mapping.
        /// </summary>
        private void cmbC12z2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ps.caseset[11].bEnabled)
            {
                ps.caseset[11].bZ2 = (byte)(cmbC12z2.SelectedIndex + 1);
            }
            else
            {
                ps.caseset[11].bZ2 = 0;
            }
            this.bSaved = false;
        }

        /// <summary>
        /// Zone 3 of case 12, same enable check.
        /// </summary>
        private void cmbC12z3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ps.caseset[11].bEnabled)
            {
                ps.caseset[11].bZ3 = (byte)(cmbC12z3.SelectedIndex + 1);
            }
            else
            {
                ps.caseset[11].bZ3 = 0;
            }
            this.bSaved = false;
        }

        /// <summary>
        /// Zone 4 of case 12 writes caseset[11].bZ4.
        /// </summary>
        private void cmbC12z4_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ps.caseset[11].bEnabled)
            {
                ps.caseset[11].bZ4 = (byte)(cmbC12z4.SelectedIndex + 1);
            }
            else
            {
                ps.caseset[11].bZ4 = 0;
            }
            this.bSaved = false;
        }

        /// <summary>
        /// Case 13 is caseset[12]. Zone 1 takes the 1-based combo position.
        /// </summary>
        private void cmbC13z1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ps.caseset[12].bEnabled)
            {
                ps.caseset[12].bZ1 = (byte)(cmbC13z1.SelectedIndex + 1);
            }
            else
            {
                ps.caseset[12].bZ1 = 0;
            }
            this.bSaved = false;
        }

        /// <summary>
        /// Zone 2 of case 13, same rule.
        /// </summary>
        private void cmbC13z2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ps.caseset[12].bEnabled)
            {
                ps.caseset[12].bZ2 = (byte)(cmbC13z2.SelectedIndex + 1);
            }
            else
            {
                ps.caseset[12].bZ2 = 0;
            }
            this.bSaved = false;
        }

        /// <summary>
        /// Zone 3 of case 13, with 0 when disabled.
        /// </summary>
        private void cmbC13z3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ps.caseset[12].bEnabled)
            {
                ps.caseset[12].bZ3 = (byte)(cmbC13z3.SelectedIndex + 1);
            }
            else
            {
                ps.caseset[12].bZ3 = 0;
            }
            this.bSaved = false;
        }

        /// <summary>
        /// Zone 4 of case 13 writes caseset[12].bZ4.
        /// </summary>
        private void cmbC13z4_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ps.caseset[12].bEnabled)
            {
                ps.caseset[12].bZ4 = (byte)(cmbC13z4.SelectedIndex + 1);
            }
            else
            {
                ps.caseset[12].bZ4 = 0;
            }
            this.bSaved = false;
        }

        /// <summary>
        /// Case 14 is caseset[13]. Zone 1 stores SelectedIndex + 1 while enabled.
        /// </summary>
        private void cmbC14z1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ps.caseset[13].bEnabled)
            {
                ps.caseset[13].bZ1 = (byte)(cmbC14z1.SelectedIndex + 1);
            }
            else
            {
                ps.caseset[13].bZ1 = 0;
            }
            this.bSaved = false;
        }

        /// <summary>
        /// Zone 2 of case 14, same mapping.
        /// </summary>
        private void cmbC14z2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ps.caseset[13].bEnabled)
            {
                ps.caseset[13].bZ2 = (byte)(cmbC14z2.SelectedIndex + 1);
            }
            else
            {
                ps.caseset[13].bZ2 = 0;
            }
            this.bSaved = false;
        }

        /// <summary>
        /// Zone 3 of case 14, same mapping.
        /// </summary>
        private void cmbC14z3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ps.caseset[13].bEnabled)
            {
                ps.caseset[13].bZ3 = (byte)(cmbC14z3.SelectedIndex + 1);
            }
            else
            {
                ps.caseset[13].bZ3 = 0;
            }
            this.bSaved = false;
        }

        /// <summary>
        /// Zone 4 of case 14 writes caseset[13].bZ4.
        /// </summary>
        private void cmbC14z4_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ps.caseset[13].bEnabled)
            {
                ps.caseset[13].bZ4 = (byte)(cmbC14z4.SelectedIndex + 1);
            }
            else
            {
                ps.caseset[13].bZ4 = 0;
            }
            this.bSaved = false;
        }

        /// <summary>
        /// Case 15 is caseset[14]. Zone 1 takes the 1-based combo position.
        /// </summary>
        private void cmbC15z1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ps.caseset[14].bEnabled)
            {
                ps.caseset[14].bZ1 = (byte)(cmbC15z1.SelectedIndex + 1);
            }
            else
            {
                ps.caseset[14].bZ1 = 0;
            }
            this.bSaved = false;
        }

        /// <summary>
        /// Zone 2 of case 15, same rule.
        /// </summary>
        private void cmbC15z2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ps.caseset[14].bEnabled)
            {
                ps.caseset[14].bZ2 = (byte)(cmbC15z2.SelectedIndex + 1);
            }
            else
            {
                ps.caseset[14].bZ2 = 0;
            }
            this.bSaved = false;
        }

        /// <summary>
        /// Zone 3 of case 15, with 0 when disabled.
        /// </summary>
        private void cmbC15z3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ps.caseset[14].bEnabled)
            {
                ps.caseset[14].bZ3 = (byte)(cmbC15z3.SelectedIndex + 1);
            }
            else
            {
                ps.caseset[14].bZ3 = 0;
            }
            this.bSaved = false;
        }

        /// <summary>
        /// Zone 4 of case 15 writes caseset[14].bZ4.
        /// </summary>
        private void cmbC15z4_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ps.caseset[14].bEnabled)
            {
                ps.caseset[14].bZ4 = (byte)(cmbC15z4.SelectedIndex + 1);
            }
            else
            {
                ps.caseset[14].bZ4 = 0;
            }
            this.bSaved = false;
        }

        /// <summary>
        /// Case 16 is caseset[15], the highest caseset index these handlers use. Zone 1 stores
        /// SelectedIndex + 1.
        /// </summary>
        private void cmbC16z1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ps.caseset[15].bEnabled)
            {
                ps.caseset[15].bZ1 = (byte)(cmbC16z1.SelectedIndex + 1);
            }
            else
            {
                ps.caseset[15].bZ1 = 0;
            }
            this.bSaved = false;
        }

        /// <summary>
        /// Zone 2 of case 16, same mapping.
        /// </summary>
        private void cmbC16z2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ps.caseset[15].bEnabled)
            {
                ps.caseset[15].bZ2 = (byte)(cmbC16z2.SelectedIndex + 1);
            }
            else
            {
                ps.caseset[15].bZ2 = 0;
            }
            this.bSaved = false;
        }

        /// <summary>
        /// Zone 3 of case 16, same mapping.
        /// </summary>
        private void cmbC16z3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ps.caseset[15].bEnabled)
            {
                ps.caseset[15].bZ3 = (byte)(cmbC16z3.SelectedIndex + 1);
            }
            else
            {
                ps.caseset[15].bZ3 = 0;
            }
            this.bSaved = false;
        }

        /// <summary>
        /// Zone 4 of case 16 writes caseset[15].bZ4.
        /// </summary>
        private void cmbC16z4_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ps.caseset[15].bEnabled)
            {
                ps.caseset[15].bZ4 = (byte)(cmbC16z4.SelectedIndex + 1);
            }
            else
            {
                ps.caseset[15].bZ4 = 0;
            }
            this.bSaved = false;
        }

        /// <summary>
        /// Switches editing to field set index 4 (preview 5). SerializeNow runs before the index
        /// changes so it acts on the set being left. The empty catch swallows any exception: if
        /// SerializeNow throws, the index stays unchanged and no repaint happens.
        /// </summary>
        private void picView5_Click(object sender, EventArgs e)
        {
            try
            {
                SerializeNow();
                this.iCurrentFieldSet = 4;
                this.smallViewPaint();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Loads ps.alFieldSets[iCurrentFieldSet] into fsCurrent and rebuilds the screen-space
        /// point arrays from it. iCurrentFieldSet must be a valid index, because the cast and the
        /// loop run without a check.
        /// </summary>
        private void smallViewPaint()
        {
            // Drops the selection, the drag and anchor points and the point counters, so no edit
            // state from the previous set carries over to the new one.
            this.alSelected.Clear();
            this.pStart = PointF.Empty;
            this.pEnd = PointF.Empty;
            this.iNext = 0;
            this.iNoStart = 0;
            this.iNoEnd = 0;
            this.pMoveStart = PointF.Empty;
            this.pNext = PointF.Empty;
            this.pNow = PointF.Empty;
            // The cast reads the set back as a FieldSet. Its point arrays are then read up to
            // Program.iPointCount, so each array must hold at least that many points.
            this.fsCurrent = (FieldSet)this.ps.alFieldSets[this.iCurrentFieldSet];
            for (int i = 0; i < Program.iPointCount; i++)
            {
                // The two arrays cross over: pAlarmField is built from pfProtectZone2 and
                // pProtectField from pfProtectZone1.
                this.pAlarmField[i] = this.PhysicsToScreen(this.fsCurrent.pfProtectZone2[i]);
                this.pProtectField[i] = this.PhysicsToScreen(this.fsCurrent.pfProtectZone1[i]);
                // Zone 3 is converted only in operate modes 2 and 3. In any other mode every entry
                // is PointF.Empty, so stale zone-3 screen points from an earlier set or mode are
                // not kept.
                if (this.iOperateMode == 2 || this.iOperateMode == 3)
                {
                    this.pProtectZone3[i] = this.PhysicsToScreen(this.fsCurrent.pfProtectZone3[i]);
                }
                else
                {
                    this.pProtectZone3[i] = System.Drawing.PointF.Empty;

                }
            }
            // InitTools runs after the point arrays are rebuilt, then every preview is invalidated
            // so the blue highlight moves from the old set to the new one.
            this.InitTools();
            this.picMain.Invalidate();
            this.picView1.Invalidate();
            this.picView2.Invalidate();
            this.picView3.Invalidate();
            this.picView4.Invalidate();
            this.picView5.Invalidate();
            this.picView6.Invalidate();
            this.picView7.Invalidate();
            this.picView8.Invalidate();
            this.picView9.Invalidate();
            this.picView10.Invalidate();
            this.picView11.Invalidate();
            this.picView12.Invalidate();
            this.picView13.Invalidate();
            this.picView14.Invalidate();
            this.picView15.Invalidate();
            this.picView16.Invalidate();
            
        }

        /// <summary>
        /// Selects field set index 5; it follows the same order as the other preview clicks:
        /// serialize, switch index, reload.
        /// </summary>
        private void picView6_Click(object sender, EventArgs e)
        {
            try
            {
                SerializeNow();
                this.iCurrentFieldSet = 5;
                this.smallViewPaint();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Selects field set index 6 after serializing the current one.
        /// </summary>
        private void picView7_Click(object sender, EventArgs e)
        {
            try
            {
                SerializeNow();
                this.iCurrentFieldSet = 6;
                this.smallViewPaint();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Selects field set index 7; an exception anywhere in the sequence is swallowed.
        /// </summary>
        private void picView8_Click(object sender, EventArgs e)
        {
            try
            {
                SerializeNow();
                this.iCurrentFieldSet = 7;
                this.smallViewPaint();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Selects field set index 8 (preview 9).
        /// </summary>
        private void picView9_Click(object sender, EventArgs e)
        {
            try
            {
                SerializeNow();
                this.iCurrentFieldSet = 8;
                this.smallViewPaint();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Selects field set index 9 (preview 10).
        /// </summary>
        private void picView10_Click(object sender, EventArgs e)
        {
            try
            {
                SerializeNow();
                this.iCurrentFieldSet = 9;
                this.smallViewPaint();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Selects field set index 10 (preview 11).
        /// </summary>
        private void picView11_Click(object sender, EventArgs e)
        {
            try
            {
                SerializeNow();
                this.iCurrentFieldSet = 10;
                this.smallViewPaint();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Selects field set index 11 (preview 12).
        /// </summary>
        private void picView12_Click(object sender, EventArgs e)
        {
            try
            {
                SerializeNow();
                this.iCurrentFieldSet = 11;
                this.smallViewPaint();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Selects field set index 12 (preview 13).
        /// </summary>
        private void picView13_Click(object sender, EventArgs e)
        {
            try
            {
                SerializeNow();
                this.iCurrentFieldSet = 12;
                this.smallViewPaint();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Selects field set index 13 (preview 14).
        /// </summary>
        private void picView14_Click(object sender, EventArgs e)
        {
            try
            {
                SerializeNow();
                this.iCurrentFieldSet = 13;
                this.smallViewPaint();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Selects field set index 14 (preview 15).
        /// </summary>
        private void picView15_Click(object sender, EventArgs e)
        {
            try
            {
                SerializeNow();
                this.iCurrentFieldSet = 14;
                this.smallViewPaint();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Selects field set index 15 (preview 16), the last set reachable from these previews.
        /// </summary>
        private void picView16_Click(object sender, EventArgs e)
        {
            try
            {
                SerializeNow();
                this.iCurrentFieldSet = 15;
                this.smallViewPaint();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Draws set index 4 in its thumbnail with scale argument 120.0. The origin sits at the
        /// horizontal centre, 20 pixels above the bottom edge. A blue frame appears only when this
        /// set is current and its case box is checked. For a 100 by 80 box the frame starts at
        /// (2,2) and is 91 by 71.
        /// </summary>
        private void picView5_Paint(object sender, PaintEventArgs e)
        {
            DrawPreview(e.Graphics, 120.0, 4, this.picView5.Width / 2, this.picView5.Height - 20);
            if (this.iCurrentFieldSet == 4 && this.ckbCase5.Checked)
            {
                Rectangle r1 = new Rectangle(2, 2, this.picView5.Width - 9, this.picView5.Height - 9);
                e.Graphics.DrawRectangle(Pens.Blue, r1);
            }
        }

        /// <summary>
        /// Thumbnail for set index 5. The frame is highlighted only when iCurrentFieldSet is 5 and
        /// ckbCase6 is checked.
        /// </summary>
        private void picView6_Paint(object sender, PaintEventArgs e)
        {
            DrawPreview(e.Graphics, 120.0, 5, this.picView6.Width / 2, this.picView6.Height - 20);
            if (this.iCurrentFieldSet == 5 && this.ckbCase6.Checked)
            {
                Rectangle r1 = new Rectangle(2, 2, this.picView6.Width - 9, this.picView6.Height - 9);
                e.Graphics.DrawRectangle(Pens.Blue, r1);
            }
        }

        /// <summary>
        /// Thumbnail for set index 6, highlighted under the same two conditions using ckbCase7.
        /// </summary>
        private void picView7_Paint(object sender, PaintEventArgs e)
        {
            DrawPreview(e.Graphics, 120.0, 6, this.picView7.Width / 2, this.picView7.Height - 20);
            if (this.iCurrentFieldSet == 6 && this.ckbCase7.Checked)
            {
                Rectangle r1 = new Rectangle(2, 2, this.picView7.Width - 9, this.picView7.Height - 9);
                e.Graphics.DrawRectangle(Pens.Blue, r1);
            }
        }

        /// <summary>
        /// Thumbnail for set index 7; the origin is Width / 2 using integer division.
        /// </summary>
        private void picView8_Paint(object sender, PaintEventArgs e)
        {
            DrawPreview(e.Graphics, 120.0, 7, this.picView8.Width / 2, this.picView8.Height - 20);
            if (this.iCurrentFieldSet == 7 && this.ckbCase8.Checked)
            {
                Rectangle r1 = new Rectangle(2, 2, this.picView8.Width - 9, this.picView8.Height - 9);
                e.Graphics.DrawRectangle(Pens.Blue, r1);
            }
        }

        /// <summary>
        /// Thumbnail for set index 8; the frame is inset 2 pixels and shrunk by 9 in each
        /// direction.
        /// </summary>
        private void picView9_Paint(object sender, PaintEventArgs e)
        {
            DrawPreview(e.Graphics, 120.0, 8, this.picView9.Width / 2, this.picView9.Height - 20);
            if (this.iCurrentFieldSet == 8 && this.ckbCase9.Checked)
            {
                Rectangle r1 = new Rectangle(2, 2, this.picView9.Width - 9, this.picView9.Height - 9);
                e.Graphics.DrawRectangle(Pens.Blue, r1);
            }
        }

        /// <summary>
        /// Thumbnail for set index 9, with the frame gated on ckbCase10.
        /// </summary>
        private void picView10_Paint(object sender, PaintEventArgs e)
        {
            DrawPreview(e.Graphics, 120.0, 9, this.picView10.Width / 2, this.picView10.Height - 20);
            if (this.iCurrentFieldSet == 9 && this.ckbCase10.Checked)
            {
                Rectangle r1 = new Rectangle(2, 2, this.picView10.Width - 9, this.picView10.Height - 9);
                e.Graphics.DrawRectangle(Pens.Blue, r1);
            }
        }

        /// <summary>
        /// Thumbnail for set index 10, with the frame gated on ckbCase11.
        /// </summary>
        private void picView11_Paint(object sender, PaintEventArgs e)
        {
            DrawPreview(e.Graphics, 120.0, 10, this.picView11.Width / 2, this.picView11.Height - 20);
            if (this.iCurrentFieldSet == 10 && this.ckbCase11.Checked)
            {
                Rectangle r1 = new Rectangle(2, 2, this.picView11.Width - 9, this.picView11.Height - 9);
                e.Graphics.DrawRectangle(Pens.Blue, r1);
            }
        }

        /// <summary>
        /// Thumbnail for set index 11, with the frame gated on ckbCase12.
        /// </summary>
        private void picView12_Paint(object sender, PaintEventArgs e)
        {
            DrawPreview(e.Graphics, 120.0, 11, this.picView12.Width / 2, this.picView12.Height - 20);
            if (this.iCurrentFieldSet == 11 && this.ckbCase12.Checked)
            {
                Rectangle r1 = new Rectangle(2, 2, this.picView12.Width - 9, this.picView12.Height - 9);
                e.Graphics.DrawRectangle(Pens.Blue, r1);
            }
        }

        /// <summary>
        /// Thumbnail for set index 12, with the frame gated on ckbCase13.
        /// </summary>
        private void picView13_Paint(object sender, PaintEventArgs e)
        {
            DrawPreview(e.Graphics, 120.0, 12, this.picView13.Width / 2, this.picView13.Height - 20);
            if (this.iCurrentFieldSet == 12 && this.ckbCase13.Checked)
            {
                Rectangle r1 = new Rectangle(2, 2, this.picView13.Width - 9, this.picView13.Height - 9);
                e.Graphics.DrawRectangle(Pens.Blue, r1);
            }
        }

        /// <summary>
        /// Thumbnail for set index 13, with the frame gated on ckbCase14.
        /// </summary>
        private void picView14_Paint(object sender, PaintEventArgs e)
        {
            DrawPreview(e.Graphics, 120.0, 13, this.picView14.Width / 2, this.picView14.Height - 20);
            if (this.iCurrentFieldSet == 13 && this.ckbCase14.Checked)
            {
                Rectangle r1 = new Rectangle(2, 2, this.picView14.Width - 9, this.picView14.Height - 9);
                e.Graphics.DrawRectangle(Pens.Blue, r1);
            }
        }

        /// <summary>
        /// Thumbnail for set index 14, with the frame gated on ckbCase15.
        /// </summary>
        private void picView15_Paint(object sender, PaintEventArgs e)
        {
            DrawPreview(e.Graphics, 120.0, 14, this.picView15.Width / 2, this.picView15.Height - 20);
            if (this.iCurrentFieldSet == 14 && this.ckbCase15.Checked)
            {
                Rectangle r1 = new Rectangle(2, 2, this.picView15.Width - 9, this.picView15.Height - 9);
                e.Graphics.DrawRectangle(Pens.Blue, r1);
            }
        }

        /// <summary>
        /// Thumbnail for set index 15, with the frame gated on ckbCase16.
        /// </summary>
        private void picView16_Paint(object sender, PaintEventArgs e)
        {
            DrawPreview(e.Graphics, 120.0, 15, this.picView16.Width / 2, this.picView16.Height - 20);
            if (this.iCurrentFieldSet == 15 && this.ckbCase16.Checked)
            {
                Rectangle r1 = new Rectangle(2, 2, this.picView16.Width - 9, this.picView16.Height - 9);
                e.Graphics.DrawRectangle(Pens.Blue, r1);
            }
        }

        /// <summary>
        /// Records fsCurrent's three zones as one step on the undo list of the current set. Each
        /// set has its own list (alEdit1 to alEdit16) and its own cursor (iCurrentStep1 to
        /// iCurrentStep16).
        /// </summary>
        private void saveRedoOrUndoStep()
        {
            frmMain.EditStep item;
            item = new frmMain.EditStep();
            // Fresh arrays receive copies because PointF is a value type, so later edits to
            // fsCurrent's arrays cannot change a recorded step. Each source array must be no
            // longer than Program.iPointCount, or CopyTo throws.
            item.pProtect = new PointF[Program.iPointCount];
            item.pAlarm = new PointF[Program.iPointCount];
            item.pProtect3 = new System.Drawing.PointF[Program.iPointCount];
            this.fsCurrent.pfProtectZone1.CopyTo(item.pProtect, 0);
            this.fsCurrent.pfProtectZone2.CopyTo(item.pAlarm, 0);
            this.fsCurrent.pfProtectZone3.CopyTo(item.pProtect3, 0);
            if (this.iCurrentFieldSet == 0)
            {
                // An enabled Redo means the cursor sits before the list's end. Entries after the
                // cursor are removed from the back so a new edit discards the redo branch.
                // Example: Count 5 and cursor 2 remove indexes 4 and 3, and Add then returns 3 as
                // the new cursor.
                if (this.tsbRedo.Enabled)
                {
                    for (int j = this.alEdit1.Count - 1; j > this.iCurrentStep1; j--)
                    {
                        this.alEdit1.RemoveAt(j);
                    }
                    this.tsbRedo.Enabled = false;
                }
                // ArrayList.Add returns the index of the added item, so the cursor always points
                // at the newest step.
                this.iCurrentStep1 = this.alEdit1.Add(item);
            }
            else if (this.iCurrentFieldSet == 1)
            {
                if (this.tsbRedo.Enabled)
                {
                    for (int k = this.alEdit2.Count - 1; k > this.iCurrentStep2; k--)
                    {
                        this.alEdit2.RemoveAt(k);
                    }
                    this.tsbRedo.Enabled = false;
                }
                this.iCurrentStep2 = this.alEdit2.Add(item);
            }
            else if (this.iCurrentFieldSet == 2)
            {
                if (this.tsbRedo.Enabled)
                {
                    for (int l = this.alEdit3.Count - 1; l > this.iCurrentStep3; l--)
                    {
                        this.alEdit3.RemoveAt(l);
                    }
                    this.tsbRedo.Enabled = false;
                }
                this.iCurrentStep3 = this.alEdit3.Add(item);
            }
            else if (this.iCurrentFieldSet == 3)
            {
                if (this.tsbRedo.Enabled)
                {
                    for (int m = this.alEdit4.Count - 1; m > this.iCurrentStep4; m--)
                    {
                        this.alEdit4.RemoveAt(m);
                    }
                    this.tsbRedo.Enabled = false;
                }
                this.iCurrentStep4 = this.alEdit4.Add(item);
            }
            else if (this.iCurrentFieldSet == 4)
            {
                if (this.tsbRedo.Enabled)
                {
                    for (int n = this.alEdit5.Count - 1; n > this.iCurrentStep5; n--)
                    {
                        this.alEdit5.RemoveAt(n);
                    }
                    this.tsbRedo.Enabled = false;
                }
                this.iCurrentStep5 = this.alEdit5.Add(item);
            }
            else if (this.iCurrentFieldSet == 5)
            {
                if (this.tsbRedo.Enabled)
                {
                    for (int num = this.alEdit6.Count - 1; num > this.iCurrentStep6; num--)
                    {
                        this.alEdit6.RemoveAt(num);
                    }
                    this.tsbRedo.Enabled = false;
                }
                this.iCurrentStep6 = this.alEdit6.Add(item);
            }
            else if (this.iCurrentFieldSet == 6)
            {
                if (this.tsbRedo.Enabled)
                {
                    for (int num = this.alEdit7.Count - 1; num > this.iCurrentStep7; num--)
                    {
                        this.alEdit7.RemoveAt(num);
                    }
                    this.tsbRedo.Enabled = false;
                }
                this.iCurrentStep7 = this.alEdit7.Add(item);
            }
            else if (this.iCurrentFieldSet == 7)
            {
                if (this.tsbRedo.Enabled)
                {
                    for (int num = this.alEdit8.Count - 1; num > this.iCurrentStep8; num--)
                    {
                        this.alEdit8.RemoveAt(num);
                    }
                    this.tsbRedo.Enabled = false;
                }
                this.iCurrentStep8 = this.alEdit8.Add(item);
            }
            else if (this.iCurrentFieldSet == 8)
            {
                if (this.tsbRedo.Enabled)
                {
                    for (int num = this.alEdit9.Count - 1; num > this.iCurrentStep9; num--)
                    {
                        this.alEdit9.RemoveAt(num);
                    }
                    this.tsbRedo.Enabled = false;
                }
                this.iCurrentStep9 = this.alEdit9.Add(item);
            }
            else if (this.iCurrentFieldSet == 9)
            {
                if (this.tsbRedo.Enabled)
                {
                    for (int num = this.alEdit10.Count - 1; num > this.iCurrentStep10; num--)
                    {
                        this.alEdit10.RemoveAt(num);
                    }
                    this.tsbRedo.Enabled = false;
                }
                this.iCurrentStep10 = this.alEdit10.Add(item);
            }
            else if (this.iCurrentFieldSet == 10)
            {
                if (this.tsbRedo.Enabled)
                {
                    for (int num = this.alEdit11.Count - 1; num > this.iCurrentStep11; num--)
                    {
                        this.alEdit11.RemoveAt(num);
                    }
                    this.tsbRedo.Enabled = false;
                }
                this.iCurrentStep11 = this.alEdit11.Add(item);
            }
            else if (this.iCurrentFieldSet == 11)
            {
                if (this.tsbRedo.Enabled)
                {
                    for (int num = this.alEdit12.Count - 1; num > this.iCurrentStep12; num--)
                    {
                        this.alEdit12.RemoveAt(num);
                    }
                    this.tsbRedo.Enabled = false;
                }
                this.iCurrentStep12 = this.alEdit12.Add(item);
            }
            else if (this.iCurrentFieldSet == 12)
            {
                if (this.tsbRedo.Enabled)
                {
                    for (int num = this.alEdit13.Count - 1; num > this.iCurrentStep13; num--)
                    {
                        this.alEdit13.RemoveAt(num);
                    }
                    this.tsbRedo.Enabled = false;
                }
                this.iCurrentStep13 = this.alEdit13.Add(item);
            }
            else if (this.iCurrentFieldSet == 13)
            {
                if (this.tsbRedo.Enabled)
                {
                    for (int num = this.alEdit14.Count - 1; num > this.iCurrentStep14; num--)
                    {
                        this.alEdit14.RemoveAt(num);
                    }
                    this.tsbRedo.Enabled = false;
                }
                this.iCurrentStep14 = this.alEdit14.Add(item);
            }
            else if (this.iCurrentFieldSet == 14)
            {
                if (this.tsbRedo.Enabled)
                {
                    for (int num = this.alEdit15.Count - 1; num > this.iCurrentStep15; num--)
                    {
                        this.alEdit15.RemoveAt(num);
                    }
                    this.tsbRedo.Enabled = false;
                }
                this.iCurrentStep15 = this.alEdit15.Add(item);
            }
            else 
            {
                if (this.tsbRedo.Enabled)
                {
                    for (int num = this.alEdit16.Count - 1; num > this.iCurrentStep16; num--)
                    {
                        this.alEdit16.RemoveAt(num);
                    }
                    this.tsbRedo.Enabled = false;
                }
                this.iCurrentStep16 = this.alEdit16.Add(item);
            }
            // After any recorded step there is something to undo, so Undo is enabled whatever set
            // was edited.
            this.tsbUndo.Enabled = true;
        }

        /// <summary>
        /// Resets the current field set to empty geometry and discards alEdit5's undo history. The
        /// new arrays are zero-filled, so every point becomes (0,0).
        /// </summary>
        private void btClear5_Click(object sender, EventArgs e)
        {
            this.alSelected.Clear();
            this.alEdit5.Clear();
            this.pProtectField = new PointF[Program.iPointCount];
            this.pAlarmField = new PointF[Program.iPointCount];
            this.pProtectZone3 = new System.Drawing.PointF[Program.iPointCount];
            this.bSaved = false;
            this.bPointsEdited = true;
            // A default FieldSet starts with null arrays. Every point array is then allocated at
            // Program.iPointCount so later loops and CopyTo calls find arrays of the expected
            // length.
            this.fsCurrent = default(FieldSet);
            // The name is the 1-based set number as text: iCurrentFieldSet 4 gives "5".
            this.fsCurrent.field_Name = (this.iCurrentFieldSet + 1).ToString();
            this.fsCurrent.pfProtectZone1 = new PointF[Program.iPointCount];
            this.fsCurrent.pfProtectZone2 = new PointF[Program.iPointCount];
            this.fsCurrent.pfAllProtectZone1 = new PointF[Program.iPointCount];
            this.fsCurrent.pfAllProtectZone2 = new PointF[Program.iPointCount];
            this.fsCurrent.pfProtectZone3 = new System.Drawing.PointF[Program.iPointCount];
            this.fsCurrent.pfAllProtectZone3 = new System.Drawing.PointF[Program.iPointCount];
            // The cleared set is written back into the slot of the current index in
            // ps.alFieldSets, replacing the stored entry.
            this.ps.alFieldSets[this.iCurrentFieldSet] = this.fsCurrent;
            this.InitTools();
            this.pStart = PointF.Empty;
            this.pNow = PointF.Empty;
            // Only the main view and picView5 are repainted here; other thumbnails keep their last
            // drawn image until something else invalidates them.
            this.picMain.Invalidate();
            this.picView5.Invalidate();
        }

    }
}
