/*
 * Undo and redo for the three point zones of the field set being edited, plus a CRC helper and a
 * helper that fills the gaps in a zone outline. Each of the sixteen field sets (iCurrentFieldSet 0
 * to 15) has its own history list, alEdit1 to alEdit16, of EditStep snapshots and its own cursor,
 * iCurrentStep1 to iCurrentStep16. Undo moves the cursor back one and redo moves it forward one,
 * then the snapshot's pProtect, pAlarm and pProtect3 arrays are copied into
 * fsCurrent.pfProtectZone1, 2 and 3. Both handlers then rebuild the screen-space arrays with
 * PhysicsToScreen and the interpolated pfAllProtectZone arrays with GetAllPhysicsPoints. They
 * write fsCurrent back into ps.alFieldSets at the current index and invalidate picMain so it
 * repaints. Selection and drag state is cleared first so a half-finished mouse operation does not
 * carry over onto the restored points.
 */
#region usingt
using LaserHelper;
using DraretraRadarDriver;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Management;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Xml.Serialization;
#endregion 

namespace LaserProtect
{
    /// <summary>
	/// frmMain的摘要说明。
	/// </summary>
    public partial class frmMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// 上一步
        /// </summary>
        private void tsbUndo_Click(object sender, System.EventArgs e)
        {
            // Steps the current field set's history back one entry. A cursor of -1 means there is
            // no earlier snapshot, and the zones are then replaced by fresh arrays of
            // Program.iPointCount default points. Those points are all PointF.Empty and so count
            // as unset everywhere in this file. Any exception, including an index outside the
            // history list, is caught and its stack trace is shown in a message box.
            try
            {
                // The selection and the drag and arc anchor points refer to the points as they
                // were before undo, so they are cleared; PointF.Empty and new PointF() are both
                // (0,0).
                alSelected.Clear();
                pNow = PointF.Empty;
                pNext = PointF.Empty;
                pStart = PointF.Empty;
                pEnd = PointF.Empty;
                iNoEnd = 0;
                iNoStart = 0;
                pMoveStart = System.Drawing.PointF.Empty;
                pPieStart = new System.Drawing.PointF();
                pPieEnd = new System.Drawing.PointF();
                // iCurrentFieldSet selects which history list and cursor apply, and the sixteen
                // branches are identical apart from that pairing. A value outside 0 to 15 matches
                // none of them, so the zones keep their current points and are only converted,
                // stored and redrawn again.
                if (this.iCurrentFieldSet == 0)
                {
                    // The cursor is decremented before it is used, so after undo it points at the
                    // snapshot now shown. Example: with three snapshots and the cursor at 2, undo
                    // moves it to 1 and loads alEdit1[1]; a second undo loads alEdit1[0]; a third
                    // takes it to -1.
                    iCurrentStep1--;
                    // At -1 there is no snapshot to read, so all three zones start over empty
                    // instead of being loaded from the list.
                    if (iCurrentStep1 == -1)
                    {
                        // Each new array has Program.iPointCount elements, the length that the
                        // conversion loop and GetAllPhysicsPoints index up to.
                        fsCurrent.pfProtectZone2 = new PointF[Program.iPointCount];
                        fsCurrent.pfProtectZone1 = new PointF[Program.iPointCount];
                        fsCurrent.pfProtectZone3 = new PointF[Program.iPointCount];
                        // The screen-space arrays are reallocated as well; the loop after the
                        // branches overwrites every element from the empty zones.
                        pAlarmField = new PointF[Program.iPointCount];
                        pProtectField = new PointF[Program.iPointCount];
                        pProtectZone3 = new PointF[Program.iPointCount];
                    }
                    else
                    {
                        // ArrayList returns object, hence the cast; an entry that is not an
                        // EditStep throws InvalidCastException, which the catch reports.
                        EditStep es = (EditStep)alEdit1[iCurrentStep1];
                        // CopyTo writes the snapshot's points into fsCurrent's existing zone
                        // arrays element by element instead of replacing the arrays. It throws if
                        // a snapshot array is longer than the destination, and it leaves the
                        // trailing destination elements untouched if the snapshot array is
                        // shorter.
                        es.pProtect.CopyTo(fsCurrent.pfProtectZone1, 0);
                        es.pAlarm.CopyTo(fsCurrent.pfProtectZone2, 0);
                        es.pProtect3.CopyTo(fsCurrent.pfProtectZone3, 0);
                    }
                }
                else if (this.iCurrentFieldSet == 1)
                {
                    iCurrentStep2--;
                    if (iCurrentStep2 == -1)
                    {
                        fsCurrent.pfProtectZone2 = new PointF[Program.iPointCount];
                        fsCurrent.pfProtectZone1 = new PointF[Program.iPointCount];
                        fsCurrent.pfProtectZone3 = new PointF[Program.iPointCount];
                        pAlarmField = new PointF[Program.iPointCount];
                        pProtectField = new PointF[Program.iPointCount];
                        pProtectZone3 = new PointF[Program.iPointCount];
                    }
                    else
                    {
                        EditStep es = (EditStep)alEdit2[iCurrentStep2];
                        es.pProtect.CopyTo(fsCurrent.pfProtectZone1, 0);
                        es.pAlarm.CopyTo(fsCurrent.pfProtectZone2, 0);
                        es.pProtect3.CopyTo(fsCurrent.pfProtectZone3, 0);
                    }
                }
                else if (this.iCurrentFieldSet == 2)
                {
                    iCurrentStep3--;
                    if (iCurrentStep3 == -1)
                    {
                        fsCurrent.pfProtectZone2 = new PointF[Program.iPointCount];
                        fsCurrent.pfProtectZone1 = new PointF[Program.iPointCount];
                        fsCurrent.pfProtectZone3 = new PointF[Program.iPointCount];
                        pAlarmField = new PointF[Program.iPointCount];
                        pProtectField = new PointF[Program.iPointCount];
                        pProtectZone3 = new PointF[Program.iPointCount];
                    }
                    else
                    {
                        EditStep es = (EditStep)alEdit3[iCurrentStep3];
                        es.pProtect.CopyTo(fsCurrent.pfProtectZone1, 0);
                        es.pAlarm.CopyTo(fsCurrent.pfProtectZone2, 0);
                        es.pProtect3.CopyTo(fsCurrent.pfProtectZone3, 0);

                    }
                }
                else if (this.iCurrentFieldSet == 3)
                {
                    iCurrentStep4--;
                    if (iCurrentStep4 == -1)
                    {
                        fsCurrent.pfProtectZone2 = new PointF[Program.iPointCount];
                        fsCurrent.pfProtectZone1 = new PointF[Program.iPointCount];
                        fsCurrent.pfProtectZone3 = new PointF[Program.iPointCount];
                        pAlarmField = new PointF[Program.iPointCount];
                        pProtectField = new PointF[Program.iPointCount];
                        pProtectZone3 = new PointF[Program.iPointCount];
                    }
                    else
                    {
                        EditStep es = (EditStep)alEdit4[iCurrentStep4];
                        es.pProtect.CopyTo(fsCurrent.pfProtectZone1, 0);
                        es.pAlarm.CopyTo(fsCurrent.pfProtectZone2, 0);
                        es.pProtect3.CopyTo(fsCurrent.pfProtectZone3, 0);

                    }
                }
                else if (this.iCurrentFieldSet == 4)
                {
                    iCurrentStep5--;
                    if (iCurrentStep5 == -1)
                    {
                        fsCurrent.pfProtectZone2 = new PointF[Program.iPointCount];
                        fsCurrent.pfProtectZone1 = new PointF[Program.iPointCount];
                        fsCurrent.pfProtectZone3 = new PointF[Program.iPointCount];
                        pAlarmField = new PointF[Program.iPointCount];
                        pProtectField = new PointF[Program.iPointCount];
                        pProtectZone3 = new PointF[Program.iPointCount];
                    }
                    else
                    {
                        EditStep es = (EditStep)alEdit5[iCurrentStep5];
                        es.pProtect.CopyTo(fsCurrent.pfProtectZone1, 0);
                        es.pAlarm.CopyTo(fsCurrent.pfProtectZone2, 0);
                        es.pProtect3.CopyTo(fsCurrent.pfProtectZone3, 0);

                    }
                }
                else if (this.iCurrentFieldSet == 5)
                {
                    iCurrentStep6--;
                    if (iCurrentStep6 == -1)
                    {
                        fsCurrent.pfProtectZone2 = new PointF[Program.iPointCount];
                        fsCurrent.pfProtectZone1 = new PointF[Program.iPointCount];
                        fsCurrent.pfProtectZone3 = new PointF[Program.iPointCount];
                        pAlarmField = new PointF[Program.iPointCount];
                        pProtectField = new PointF[Program.iPointCount];
                        pProtectZone3 = new PointF[Program.iPointCount];
                    }
                    else
                    {
                        EditStep es = (EditStep)alEdit6[iCurrentStep6];
                        es.pProtect.CopyTo(fsCurrent.pfProtectZone1, 0);
                        es.pAlarm.CopyTo(fsCurrent.pfProtectZone2, 0);
                        es.pProtect3.CopyTo(fsCurrent.pfProtectZone3, 0);

                    }
                }
                else if (this.iCurrentFieldSet == 6)
                {
                    iCurrentStep7--;
                    if (iCurrentStep7 == -1)
                    {
                        fsCurrent.pfProtectZone2 = new PointF[Program.iPointCount];
                        fsCurrent.pfProtectZone1 = new PointF[Program.iPointCount];
                        fsCurrent.pfProtectZone3 = new PointF[Program.iPointCount];
                        pAlarmField = new PointF[Program.iPointCount];
                        pProtectField = new PointF[Program.iPointCount];
                        pProtectZone3 = new PointF[Program.iPointCount];
                    }
                    else
                    {
                        EditStep es = (EditStep)alEdit7[iCurrentStep7];
                        es.pProtect.CopyTo(fsCurrent.pfProtectZone1, 0);
                        es.pAlarm.CopyTo(fsCurrent.pfProtectZone2, 0);
                        es.pProtect3.CopyTo(fsCurrent.pfProtectZone3, 0);

                    }
                }
                else if (this.iCurrentFieldSet == 7)
                {
                    iCurrentStep8--;
                    if (iCurrentStep8 == -1)
                    {
                        fsCurrent.pfProtectZone2 = new PointF[Program.iPointCount];
                        fsCurrent.pfProtectZone1 = new PointF[Program.iPointCount];
                        fsCurrent.pfProtectZone3 = new PointF[Program.iPointCount];
                        pAlarmField = new PointF[Program.iPointCount];
                        pProtectField = new PointF[Program.iPointCount];
                        pProtectZone3 = new PointF[Program.iPointCount];
                    }
                    else
                    {
                        EditStep es = (EditStep)alEdit8[iCurrentStep8];
                        es.pProtect.CopyTo(fsCurrent.pfProtectZone1, 0);
                        es.pAlarm.CopyTo(fsCurrent.pfProtectZone2, 0);
                        es.pProtect3.CopyTo(fsCurrent.pfProtectZone3, 0);

                    }
                }
                else if (this.iCurrentFieldSet == 8)
                {
                    iCurrentStep9--;
                    if (iCurrentStep9 == -1)
                    {
                        fsCurrent.pfProtectZone2 = new PointF[Program.iPointCount];
                        fsCurrent.pfProtectZone1 = new PointF[Program.iPointCount];
                        fsCurrent.pfProtectZone3 = new PointF[Program.iPointCount];
                        pAlarmField = new PointF[Program.iPointCount];
                        pProtectField = new PointF[Program.iPointCount];
                        pProtectZone3 = new PointF[Program.iPointCount];
                    }
                    else
                    {
                        EditStep es = (EditStep)alEdit9[iCurrentStep9];
                        es.pProtect.CopyTo(fsCurrent.pfProtectZone1, 0);
                        es.pAlarm.CopyTo(fsCurrent.pfProtectZone2, 0);
                        es.pProtect3.CopyTo(fsCurrent.pfProtectZone3, 0);

                    }
                }
                else if (this.iCurrentFieldSet == 9)
                {
                    iCurrentStep10--;
                    if (iCurrentStep10 == -1)
                    {
                        fsCurrent.pfProtectZone2 = new PointF[Program.iPointCount];
                        fsCurrent.pfProtectZone1 = new PointF[Program.iPointCount];
                        fsCurrent.pfProtectZone3 = new PointF[Program.iPointCount];
                        pAlarmField = new PointF[Program.iPointCount];
                        pProtectField = new PointF[Program.iPointCount];
                        pProtectZone3 = new PointF[Program.iPointCount];
                    }
                    else
                    {
                        EditStep es = (EditStep)alEdit10[iCurrentStep10];
                        es.pProtect.CopyTo(fsCurrent.pfProtectZone1, 0);
                        es.pAlarm.CopyTo(fsCurrent.pfProtectZone2, 0);
                        es.pProtect3.CopyTo(fsCurrent.pfProtectZone3, 0);
                    }
                }
                else if (this.iCurrentFieldSet == 10)
                {
                    iCurrentStep11--;
                    if (iCurrentStep11 == -1)
                    {
                        fsCurrent.pfProtectZone2 = new PointF[Program.iPointCount];
                        fsCurrent.pfProtectZone1 = new PointF[Program.iPointCount];
                        fsCurrent.pfProtectZone3 = new PointF[Program.iPointCount];
                        pAlarmField = new PointF[Program.iPointCount];
                        pProtectField = new PointF[Program.iPointCount];
                        pProtectZone3 = new PointF[Program.iPointCount];
                    }
                    else
                    {
                        EditStep es = (EditStep)alEdit11[iCurrentStep11];
                        es.pProtect.CopyTo(fsCurrent.pfProtectZone1, 0);
                        es.pAlarm.CopyTo(fsCurrent.pfProtectZone2, 0);
                        es.pProtect3.CopyTo(fsCurrent.pfProtectZone3, 0);
                    }
                }
                else if (this.iCurrentFieldSet == 11)
                {
                    iCurrentStep12--;
                    if (iCurrentStep12 == -1)
                    {
                        fsCurrent.pfProtectZone2 = new PointF[Program.iPointCount];
                        fsCurrent.pfProtectZone1 = new PointF[Program.iPointCount];
                        fsCurrent.pfProtectZone3 = new PointF[Program.iPointCount];
                        pAlarmField = new PointF[Program.iPointCount];
                        pProtectField = new PointF[Program.iPointCount];
                        pProtectZone3 = new PointF[Program.iPointCount];
                    }
                    else
                    {
                        EditStep es = (EditStep)alEdit12[iCurrentStep12];
                        es.pProtect.CopyTo(fsCurrent.pfProtectZone1, 0);
                        es.pAlarm.CopyTo(fsCurrent.pfProtectZone2, 0);
                        es.pProtect3.CopyTo(fsCurrent.pfProtectZone3, 0);
                    }
                }
                else if (this.iCurrentFieldSet == 12)
                {
                    iCurrentStep13--;
                    if (iCurrentStep13 == -1)
                    {
                        fsCurrent.pfProtectZone2 = new PointF[Program.iPointCount];
                        fsCurrent.pfProtectZone1 = new PointF[Program.iPointCount];
                        fsCurrent.pfProtectZone3 = new PointF[Program.iPointCount];
                        pAlarmField = new PointF[Program.iPointCount];
                        pProtectField = new PointF[Program.iPointCount];
                        pProtectZone3 = new PointF[Program.iPointCount];
                    }
                    else
                    {
                        EditStep es = (EditStep)alEdit13[iCurrentStep13];
                        es.pProtect.CopyTo(fsCurrent.pfProtectZone1, 0);
                        es.pAlarm.CopyTo(fsCurrent.pfProtectZone2, 0);
                        es.pProtect3.CopyTo(fsCurrent.pfProtectZone3, 0);
                    }
                }
                else if (this.iCurrentFieldSet == 13)
                {
                    iCurrentStep14--;
                    if (iCurrentStep14 == -1)
                    {
                        fsCurrent.pfProtectZone2 = new PointF[Program.iPointCount];
                        fsCurrent.pfProtectZone1 = new PointF[Program.iPointCount];
                        fsCurrent.pfProtectZone3 = new PointF[Program.iPointCount];
                        pAlarmField = new PointF[Program.iPointCount];
                        pProtectField = new PointF[Program.iPointCount];
                        pProtectZone3 = new PointF[Program.iPointCount];
                    }
                    else
                    {
                        EditStep es = (EditStep)alEdit14[iCurrentStep14];
                        es.pProtect.CopyTo(fsCurrent.pfProtectZone1, 0);
                        es.pAlarm.CopyTo(fsCurrent.pfProtectZone2, 0);
                        es.pProtect3.CopyTo(fsCurrent.pfProtectZone3, 0);
                    }
                }
                else if (this.iCurrentFieldSet == 14)
                {
                    iCurrentStep15--;
                    if (iCurrentStep15 == -1)
                    {
                        fsCurrent.pfProtectZone2 = new PointF[Program.iPointCount];
                        fsCurrent.pfProtectZone1 = new PointF[Program.iPointCount];
                        fsCurrent.pfProtectZone3 = new PointF[Program.iPointCount];
                        pAlarmField = new PointF[Program.iPointCount];
                        pProtectField = new PointF[Program.iPointCount];
                        pProtectZone3 = new PointF[Program.iPointCount];
                    }
                    else
                    {
                        EditStep es = (EditStep)alEdit15[iCurrentStep15];
                        es.pProtect.CopyTo(fsCurrent.pfProtectZone1, 0);
                        es.pAlarm.CopyTo(fsCurrent.pfProtectZone2, 0);
                        es.pProtect3.CopyTo(fsCurrent.pfProtectZone3, 0);
                    }
                }
                else if (this.iCurrentFieldSet == 15)
                {
                    // The last field set, index 15, pairs with alEdit16 and iCurrentStep16.
                    iCurrentStep16--;
                    if (iCurrentStep16 == -1)
                    {
                        fsCurrent.pfProtectZone2 = new PointF[Program.iPointCount];
                        fsCurrent.pfProtectZone1 = new PointF[Program.iPointCount];
                        fsCurrent.pfProtectZone3 = new PointF[Program.iPointCount];
                        pAlarmField = new PointF[Program.iPointCount];
                        pProtectField = new PointF[Program.iPointCount];
                        pProtectZone3 = new PointF[Program.iPointCount];
                    }
                    else
                    {
                        EditStep es = (EditStep)alEdit16[iCurrentStep16];
                        es.pProtect.CopyTo(fsCurrent.pfProtectZone1, 0);
                        es.pAlarm.CopyTo(fsCurrent.pfProtectZone2, 0);
                        es.pProtect3.CopyTo(fsCurrent.pfProtectZone3, 0);
                    }
                }
                // Rebuilds the screen copies from the physical zone points at every index, unset
                // ones included, so pProtectField, pAlarmField and pProtectZone3 must each hold at
                // least Program.iPointCount elements.
                for (int i = 0; i < Program.iPointCount; i++)
                {
                    pProtectField[i] = PhysicsToScreen(fsCurrent.pfProtectZone1[i]);
                    pAlarmField[i] = PhysicsToScreen(fsCurrent.pfProtectZone2[i]);
                    pProtectZone3[i] = PhysicsToScreen(fsCurrent.pfProtectZone3[i]);
                }
                InitTools();
                // The pfAllProtectZone arrays are derived from the sparse zone points, and without
                // this step they would still describe the outline from before the undo. In the -1
                // case every input point is unset, so each result is all PointF.Empty. A null
                // result means the helper hit an exception.
                fsCurrent.pfAllProtectZone1 = GetAllPhysicsPoints(fsCurrent.pfProtectZone1);
                fsCurrent.pfAllProtectZone2 = GetAllPhysicsPoints(fsCurrent.pfProtectZone2);
                fsCurrent.pfAllProtectZone3 = GetAllPhysicsPoints(fsCurrent.pfProtectZone3);
                // Stores fsCurrent back at its index in ps.alFieldSets so that the field-set list
                // holds the undone state.
                ps.alFieldSets[iCurrentFieldSet] = fsCurrent;
                // Requests a repaint of picMain with the restored outlines.
                picMain.Invalidate();
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.StackTrace);
            }            
        }

        /// <summary>
        /// 前一步
        /// </summary>
        private void tsbRedo_Click(object sender, System.EventArgs e)
        {
            // Steps the current field set's history forward one entry; there is no -1 case here
            // because the cursor only grows. The cursor is incremented before the read, so a
            // cursor already at the last entry makes the list indexer throw
            // ArgumentOutOfRangeException. The catch turns that into a fixed error message without
            // showing the exception.
            try
            {
                // Same reset of selection and drag state as in undo, for the same reason.
                alSelected.Clear();
                pNow = PointF.Empty;
                pNext = PointF.Empty;
                pStart = PointF.Empty;
                pEnd = PointF.Empty;
                iNoEnd = 0;
                iNoStart = 0;
                pMoveStart = System.Drawing.PointF.Empty;
                pPieStart = new System.Drawing.PointF();
                pPieEnd = new System.Drawing.PointF();

                // Same mapping as in undo: index 0 uses alEdit1 and iCurrentStep1, up to index 15,
                // which uses alEdit16 and iCurrentStep16.
                if (this.iCurrentFieldSet == 0)
                {
                    // Example: after undoing from cursor 2 to 0, redo moves the cursor to 1 and
                    // reloads alEdit1[1]; from -1 it moves to 0 and loads the first snapshot.
                    iCurrentStep1++;
                    EditStep es = (EditStep)alEdit1[iCurrentStep1];
                    es.pProtect.CopyTo(fsCurrent.pfProtectZone1, 0);
                    es.pAlarm.CopyTo(fsCurrent.pfProtectZone2, 0);
                    es.pProtect3.CopyTo(fsCurrent.pfProtectZone3, 0);

                }
                else if (this.iCurrentFieldSet == 1)
                {
                    iCurrentStep2++;
                    EditStep es = (EditStep)alEdit2[iCurrentStep2];
                    es.pProtect.CopyTo(fsCurrent.pfProtectZone1, 0);
                    es.pAlarm.CopyTo(fsCurrent.pfProtectZone2, 0);
                    es.pProtect3.CopyTo(fsCurrent.pfProtectZone3, 0);
                }
                else if (this.iCurrentFieldSet == 2)
                {
                    iCurrentStep3++;
                    EditStep es = (EditStep)alEdit3[iCurrentStep3];
                    es.pProtect.CopyTo(fsCurrent.pfProtectZone1, 0);
                    es.pAlarm.CopyTo(fsCurrent.pfProtectZone2, 0);
                    es.pProtect3.CopyTo(fsCurrent.pfProtectZone3, 0);
                }
                else if (this.iCurrentFieldSet == 3)
                {
                    iCurrentStep4++;
                    EditStep es = (EditStep)alEdit4[iCurrentStep4];
                    es.pProtect.CopyTo(fsCurrent.pfProtectZone1, 0);
                    es.pAlarm.CopyTo(fsCurrent.pfProtectZone2, 0);
                    es.pProtect3.CopyTo(fsCurrent.pfProtectZone3, 0);
                }
                else if (this.iCurrentFieldSet == 4)
                {
                    iCurrentStep5++;
                    EditStep es = (EditStep)alEdit5[iCurrentStep5];
                    es.pProtect.CopyTo(fsCurrent.pfProtectZone1, 0);
                    es.pAlarm.CopyTo(fsCurrent.pfProtectZone2, 0);
                    es.pProtect3.CopyTo(fsCurrent.pfProtectZone3, 0);
                }
                else if (this.iCurrentFieldSet == 5)
                {
                    iCurrentStep6++;
                    EditStep es = (EditStep)alEdit6[iCurrentStep6];
                    es.pProtect.CopyTo(fsCurrent.pfProtectZone1, 0);
                    es.pAlarm.CopyTo(fsCurrent.pfProtectZone2, 0);
                    es.pProtect3.CopyTo(fsCurrent.pfProtectZone3, 0);
                }
                else if (this.iCurrentFieldSet == 6)
                {
                    iCurrentStep7++;
                    EditStep es = (EditStep)alEdit7[iCurrentStep7];
                    es.pProtect.CopyTo(fsCurrent.pfProtectZone1, 0);
                    es.pAlarm.CopyTo(fsCurrent.pfProtectZone2, 0);
                    es.pProtect3.CopyTo(fsCurrent.pfProtectZone3, 0);
                }
                else if (this.iCurrentFieldSet == 7)
                {
                    iCurrentStep8++;
                    EditStep es = (EditStep)alEdit8[iCurrentStep8];
                    es.pProtect.CopyTo(fsCurrent.pfProtectZone1, 0);
                    es.pAlarm.CopyTo(fsCurrent.pfProtectZone2, 0);
                    es.pProtect3.CopyTo(fsCurrent.pfProtectZone3, 0);
                }
                else if (this.iCurrentFieldSet == 8)
                {
                    iCurrentStep9++;
                    EditStep es = (EditStep)alEdit9[iCurrentStep9];
                    es.pProtect.CopyTo(fsCurrent.pfProtectZone1, 0);
                    es.pAlarm.CopyTo(fsCurrent.pfProtectZone2, 0);
                    es.pProtect3.CopyTo(fsCurrent.pfProtectZone3, 0);
                }
                else if (this.iCurrentFieldSet == 9)
                {
                    iCurrentStep10++;
                    EditStep es = (EditStep)alEdit10[iCurrentStep10];
                    es.pProtect.CopyTo(fsCurrent.pfProtectZone1, 0);
                    es.pAlarm.CopyTo(fsCurrent.pfProtectZone2, 0);
                    es.pProtect3.CopyTo(fsCurrent.pfProtectZone3, 0);
                }
                else if (this.iCurrentFieldSet == 10)
                {
                    iCurrentStep11++;
                    EditStep es = (EditStep)alEdit11[iCurrentStep11];
                    es.pProtect.CopyTo(fsCurrent.pfProtectZone1, 0);
                    es.pAlarm.CopyTo(fsCurrent.pfProtectZone2, 0);
                    es.pProtect3.CopyTo(fsCurrent.pfProtectZone3, 0);
                }
                else if (this.iCurrentFieldSet == 11)
                {
                    iCurrentStep12++;
                    EditStep es = (EditStep)alEdit12[iCurrentStep12];
                    es.pProtect.CopyTo(fsCurrent.pfProtectZone1, 0);
                    es.pAlarm.CopyTo(fsCurrent.pfProtectZone2, 0);
                    es.pProtect3.CopyTo(fsCurrent.pfProtectZone3, 0);
                }
                else if (this.iCurrentFieldSet == 12)
                {
                    iCurrentStep13++;
                    EditStep es = (EditStep)alEdit13[iCurrentStep13];
                    es.pProtect.CopyTo(fsCurrent.pfProtectZone1, 0);
                    es.pAlarm.CopyTo(fsCurrent.pfProtectZone2, 0);
                    es.pProtect3.CopyTo(fsCurrent.pfProtectZone3, 0);
                }
                else if (this.iCurrentFieldSet == 13)
                {
                    iCurrentStep14++;
                    EditStep es = (EditStep)alEdit14[iCurrentStep14];
                    es.pProtect.CopyTo(fsCurrent.pfProtectZone1, 0);
                    es.pAlarm.CopyTo(fsCurrent.pfProtectZone2, 0);
                    es.pProtect3.CopyTo(fsCurrent.pfProtectZone3, 0);
                }
                else if (this.iCurrentFieldSet == 14)
                {
                    iCurrentStep15++;
                    EditStep es = (EditStep)alEdit15[iCurrentStep15];
                    es.pProtect.CopyTo(fsCurrent.pfProtectZone1, 0);
                    es.pAlarm.CopyTo(fsCurrent.pfProtectZone2, 0);
                    es.pProtect3.CopyTo(fsCurrent.pfProtectZone3, 0);
                }
                else if (this.iCurrentFieldSet == 15)
                {
                    iCurrentStep16++;
                    EditStep es = (EditStep)alEdit16[iCurrentStep16];
                    es.pProtect.CopyTo(fsCurrent.pfProtectZone1, 0);
                    es.pAlarm.CopyTo(fsCurrent.pfProtectZone2, 0);
                    es.pProtect3.CopyTo(fsCurrent.pfProtectZone3, 0);
                }
                // The interpolated arrays are rebuilt from the restored zone points just as they
                // are after undo.
                fsCurrent.pfAllProtectZone1 = GetAllPhysicsPoints(fsCurrent.pfProtectZone1);
                fsCurrent.pfAllProtectZone2 = GetAllPhysicsPoints(fsCurrent.pfProtectZone2);
                fsCurrent.pfAllProtectZone3 = GetAllPhysicsPoints(fsCurrent.pfProtectZone3);
                // Redo clears bPointsEdited; undo leaves that flag as it was.
                bPointsEdited = false;

                // Screen copies are refreshed at every index, so each of the three screen arrays
                // needs Program.iPointCount elements.
                for (int i = 0; i < Program.iPointCount; i++)
                {
                    pProtectField[i] = PhysicsToScreen(fsCurrent.pfProtectZone1[i]);
                    pAlarmField[i] = PhysicsToScreen(fsCurrent.pfProtectZone2[i]);
                    pProtectZone3[i] = PhysicsToScreen(fsCurrent.pfProtectZone3[i]);
                }

                // Writes the restored field set back at its index in ps.alFieldSets.
                ps.alFieldSets[iCurrentFieldSet] = fsCurrent;

                InitTools();
                picMain.Invalidate();
            }
            catch (Exception)
            {
                MessageBox.Show("前进错误！");
            }    
        }

        #region//crc校验
        /// <summary>
        /// Computes a 16-bit CRC over packet. The register starts at 0xFFFF and each byte is XORed
        /// into its low byte. For each of the byte's 8 bits, the register then shifts right once
        /// and is XORed with 0xA001 whenever the bit shifted out was 1. The result comes back as
        /// two bytes, low byte first. An empty packet skips the loop and yields {0xFF, 0xFF}; a
        /// null packet throws, and the catch rethrows to the caller.
        /// </summary>
        private byte[] DoCheckSum(byte[] packet)
        {
            try
            {
                UInt16 checksum = 0xFFFF;
                Byte CHECKSUM_HI = 0xFF;
                Byte CHECKSUM_LO = 0xFF;
                for (int i = 0; i < packet.Length; i++)
                {
                    // XOR with a byte only changes bits 0 to 7 of the register, because a byte
                    // never exceeds 0xFF.
                    checksum ^= packet[i];

                    for (int j = 0; j < 8; j++)
                    {
                        // Bit 0 is captured before the shift because the shift discards it.
                        UInt16 carryFlag = (UInt16)(checksum & 0x0001);
                        // The right shift fills bit 15 with 0, and the 0x7fff mask keeps it clear.
                        checksum = (UInt16)((checksum >> 1) & 0x7fff);

                        if (carryFlag == 1)
                        {
                            // Example: a register of 0x0001 gives carry 1, shifts to 0x0000 and
                            // becomes 0xA001.
                            checksum ^= 0xA001;
                        }
                    }
                }
                // Index 0 gets bits 0 to 7 and index 1 gets bits 8 to 15, so a register of 0x1234
                // is returned as {0x34, 0x12}.
                Byte[] chekSum = new Byte[2];
                chekSum[1] = CHECKSUM_HI = (Byte)((checksum >> 8) & 0xFF);
                chekSum[0] = CHECKSUM_LO = (Byte)(checksum & 0xFF);
                return chekSum;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        /// <summary>
        /// Menu handler that runs the toolbar download handler with the same sender and arguments,
        /// so both entry points share one code path.
        /// </summary>
        private void tsmDownload_Click(object sender, EventArgs e)
        {
            tsbDownload_Click(sender, e);
        }

        /// <summary>
        /// Fills the gaps between the set points of a zone outline. Index j lies at j *
        /// Program.dProAngRes - 45 degrees, and a point equal to PointF.Empty (0,0) counts as
        /// unset. Between consecutive set points, each unset index gets the point that
        /// GetIntersectPoint returns for the ray from the origin at that index's angle and the two
        /// neighbouring set points. Until the first gap of 360 or more indices, only shorter gaps
        /// are filled; after it, every gap is filled. Set points are copied unchanged.
        /// </summary>
        private PointF[] GetAllPhysicsPoints(PointF[] pts)
        {
            try
            {
                PointF[] pfPts = new PointF[Program.iPointCount];
                // pts must hold exactly Program.iPointCount elements: a longer array makes CopyTo
                // throw, and a shorter one makes pts[i] throw in the loop, so both cases end in
                // the null return.
                pts.CopyTo(pfPts, 0);

                // pLeft and pRight are the set points that bound the current gap, and iOldPos and
                // iNewPos are their indices; pLeft still Empty means no set point has been met
                // yet.
                PointF pLeft = System.Drawing.PointF.Empty;
                PointF pRight = System.Drawing.PointF.Empty;
                PointF pOrigin = new System.Drawing.PointF(0, 0);
                int iOldPos = 0;
                int iNewPos = 0;
                // bFound becomes true at the first gap of 360 indices or more, and from then on
                // the loop uses the branch that fills gaps of any length.
                bool bFound = false;
                for (int i = 0; i < Program.iPointCount; i++)
                {
                    if (!bFound)
                    {
                        if (pts[i] != System.Drawing.PointF.Empty)
                        {
                            // The first set point only becomes the left end; nothing before it is
                            // filled.
                            if (pLeft == System.Drawing.PointF.Empty)
                            {
                                pLeft = pts[i];
                                iOldPos = i;
                            }
                            else
                            {
                                // Example: set points at indices 10 and 14 give 14 - 10 = 4 < 360,
                                // so indices 11, 12 and 13 are filled. Set points at 10 and 400
                                // give 390, so nothing between them is filled, 400 becomes the
                                // left end and bFound is set.
                                if (i - iOldPos < 360)
                                {
                                    pRight = pts[i];
                                    iNewPos = i;
                                    for (int j = iOldPos + 1; j < iNewPos; j++)
                                    {
                                        // The second ray point lies 2000 units out along the index
                                        // angle, so together with pOrigin it fixes the ray's
                                        // direction for GetIntersectPoint. Example: if dProAngRes
                                        // were 0.5, index 90 gives 90 * 0.5 - 45 = 0 degrees and
                                        // the point (2000, 0), and index 270 gives 90 degrees and
                                        // about (0, 2000).
                                        double dDis = 2000;
                                        double dAngle = j * Program.dProAngRes - 45;
                                        PointF pPhysics = new System.Drawing.PointF();
                                        pPhysics.X = (float)(dDis * Math.Cos(dAngle * Math.PI / 180));
                                        pPhysics.Y = (float)(dDis * Math.Sin(dAngle * Math.PI / 180));
                                        PointF pIntersect = GetIntersectPoint(pOrigin, pPhysics, pLeft, pRight);
                                        pfPts[j] = pIntersect;
                                    }
                                    // The right end becomes the next left end, so consecutive gaps
                                    // chain along the outline.
                                    pLeft = pRight;
                                    iOldPos = iNewPos;
                                }
                                else
                                {
                                    // After a long gap, the later point restarts the chain without
                                    // any filling, and the else branch handles every remaining
                                    // index.
                                    pLeft = pts[i];
                                    iOldPos = i;
                                    bFound = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Same fill as above but with no gap limit; for example, set points at 400
                        // and 800 fill indices 401 to 799.
                        if (pts[i] != System.Drawing.PointF.Empty)
                        {
                            pRight = pts[i];
                            iNewPos = i;
                            for (int j = iOldPos + 1; j < iNewPos; j++)
                            {
                                double dDis = 2000;
                                double dAngle = j * Program.dProAngRes - 45;
                                PointF pPhysics = new System.Drawing.PointF();
                                pPhysics.X = (float)(dDis * Math.Cos(dAngle * Math.PI / 180));
                                pPhysics.Y = (float)(dDis * Math.Sin(dAngle * Math.PI / 180));
                                PointF pIntersect = GetIntersectPoint(pOrigin, pPhysics, pLeft, pRight);
                                pfPts[j] = pIntersect;
                            }
                            pLeft = pRight;
                            iOldPos = iNewPos;
                        }
                    }
                }
                // Indices before the first set point and after the last one are returned as
                // PointF.Empty.
                return pfPts;
            }
            catch (Exception)
            {
                // Any exception, including one raised inside GetIntersectPoint, returns null
                // instead of a partly filled array.
                return null;
            }
        }
    }
}
