/*
 * Steps the active field set's edit history back by one and redraws it. The Undo click handler
 * uses iCurrentFieldSet to pick one of sixteen pairs, each a step counter and a history list. It
 * lowers that counter by one. It then either copies the three zones saved at the new position into
 * fsCurrent or, when the counter falls to -1, replaces them with new arrays of (0,0) points. The
 * handler then maps the physical points to screen points, rebuilds the all-point arrays, writes
 * fsCurrent back into ps.alFieldSets and invalidates the matching picView and picMain.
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
        /// After this handler runs, each counter iCurrentStepN is the index in alEditN of the state
        /// now shown, and -1 stands for the empty state before the first stored entry. Undo from
        /// index 2 therefore shows entry 1 and leaves the counter at 1.
        /// </summary>
        private void tsbUndo_Click(object sender, EventArgs e)
        {

            // The try covers the whole undo, so an exception from a history lookup, an array copy
            // or the point conversion is caught below instead of escaping the click event.
            try
            {
                // The selection and the stored mouse points are reset first, so nothing selected
                // or anchored in the state being left is applied to the restored zones.
                alSelected.Clear();
                pNow = PointF.Empty;
                pNext = PointF.Empty;
                pStart = PointF.Empty;
                pEnd = PointF.Empty;
                // The two index fields are zeroed together with the start and end points they sit
                // beside, so neither refers back to the state being left.
                iNoEnd = 0;
                iNoStart = 0;
                pMoveStart = PointF.Empty;
                // new PointF() and PointF.Empty are both (0,0), so the two pie points end up reset
                // the same way as the other points above.
                pPieStart = new PointF();
                pPieEnd = new PointF();

                // Each branch serves one field set index from 0 to 15 and uses its own counter
                // iCurrentStepN and list alEditN, with N one more than the index. An index outside
                // 0 to 15 changes no counter but still runs every step after this chain.
                if (iCurrentFieldSet == 0)
                {
                    // The counter is lowered before the read, so after this line it names the
                    // entry to display, not the one being left.
                    iCurrentStep1--;

                    // At -1 there is no earlier entry in the list, so the zones return to the
                    // empty starting state instead of reading alEdit1.
                    if (iCurrentStep1 == -1)
                    {
                        // New arrays of Program.iPointCount elements hold only (0,0) points.
                        // Because the old arrays are replaced, not cleared, anything else still
                        // holding them is left unchanged.
                        fsCurrent.pfProtectZone2 = new PointF[Program.iPointCount];
                        fsCurrent.pfProtectZone1 = new PointF[Program.iPointCount];
                        fsCurrent.pfProtectZone3 = new PointF[Program.iPointCount];

                        // The screen arrays are reallocated at the same length so the conversion
                        // loop below can write every index. Their contents are overwritten there
                        // in either branch.
                        pAlarmField = new PointF[Program.iPointCount];
                        pProtectField = new PointF[Program.iPointCount];
                        pProtectZone3 = new PointF[Program.iPointCount];

                        // Undo is switched off because the counter cannot go below -1. Redo is
                        // switched on because the entries above the counter are still in the list.
                        tsbUndo.Enabled = false;
                        tsbRedo.Enabled = true;
                    }
                    else
                    {
                        // The list element at the new counter is cast to EditStep. A wrong element
                        // type or an index outside the list throws into the catch, with the
                        // counter already lowered.
                        EditStep esNext = (EditStep)alEdit1[iCurrentStep1];

                        // CopyTo copies the PointF values into fsCurrent's existing arrays, so
                        // later in-place edits of those arrays do not reach the saved EditStep.
                        // Each destination must be at least as long as its source. pProtect goes
                        // to zone 1, pAlarm to zone 2 and pProtect3 to zone 3.
                        esNext.pProtect.CopyTo(fsCurrent.pfProtectZone1, 0);
                        esNext.pAlarm.CopyTo(fsCurrent.pfProtectZone2, 0);
                        esNext.pProtect3.CopyTo(fsCurrent.pfProtectZone3, 0);

                        // Undo stays on even when the counter is now 0, because one more undo
                        // takes the branch above and empties the zones.
                        tsbUndo.Enabled = true;
                        tsbRedo.Enabled = true;
                    }
                }
                else if (iCurrentFieldSet == 1)
                {
                    // Field set 1 follows the same steps as set 0, using iCurrentStep2 and
                    // alEdit2.
                    iCurrentStep2--;

                    if (iCurrentStep2 == -1)
                    {
                        fsCurrent.pfProtectZone2 = new PointF[Program.iPointCount];
                        fsCurrent.pfProtectZone1 = new PointF[Program.iPointCount];
                        fsCurrent.pfProtectZone3 = new PointF[Program.iPointCount];

                        pAlarmField = new PointF[Program.iPointCount];
                        pProtectField = new PointF[Program.iPointCount];
                        pProtectZone3 = new PointF[Program.iPointCount];

                        tsbUndo.Enabled = false;
                        tsbRedo.Enabled = true;
                    }
                    else
                    {
                        EditStep esNext = (EditStep)alEdit2[iCurrentStep2];

                        esNext.pProtect.CopyTo(fsCurrent.pfProtectZone1, 0);
                        esNext.pAlarm.CopyTo(fsCurrent.pfProtectZone2, 0);
                        esNext.pProtect3.CopyTo(fsCurrent.pfProtectZone3, 0);

                        tsbUndo.Enabled = true;
                        tsbRedo.Enabled = true;
                    }
                }
                else if (iCurrentFieldSet == 2)
                {
                    // Field set 2 uses iCurrentStep3 and alEdit3. For example, if iCurrentStep3 is
                    // 0, this line makes it -1, set 2's zones are emptied and undo is disabled.
                    iCurrentStep3--;

                    if (iCurrentStep3 == -1)
                    {
                        fsCurrent.pfProtectZone2 = new PointF[Program.iPointCount];
                        fsCurrent.pfProtectZone1 = new PointF[Program.iPointCount];
                        fsCurrent.pfProtectZone3 = new PointF[Program.iPointCount];

                        pAlarmField = new PointF[Program.iPointCount];
                        pProtectField = new PointF[Program.iPointCount];
                        pProtectZone3 = new PointF[Program.iPointCount];

                        tsbUndo.Enabled = false;
                        tsbRedo.Enabled = true;
                    }
                    else
                    {
                        EditStep esNext = (EditStep)alEdit3[iCurrentStep3];

                        esNext.pProtect.CopyTo(fsCurrent.pfProtectZone1, 0);
                        esNext.pAlarm.CopyTo(fsCurrent.pfProtectZone2, 0);
                        esNext.pProtect3.CopyTo(fsCurrent.pfProtectZone3, 0);

                        tsbUndo.Enabled = true;
                        tsbRedo.Enabled = true;
                    }
                }
                else if (iCurrentFieldSet == 3)
                {
                    // Field set 3 follows the same steps, using iCurrentStep4 and alEdit4.
                    iCurrentStep4--;

                    if (iCurrentStep4 == -1)
                    {
                        fsCurrent.pfProtectZone2 = new PointF[Program.iPointCount];
                        fsCurrent.pfProtectZone1 = new PointF[Program.iPointCount];
                        fsCurrent.pfProtectZone3 = new PointF[Program.iPointCount];

                        pAlarmField = new PointF[Program.iPointCount];
                        pProtectField = new PointF[Program.iPointCount];
                        pProtectZone3 = new PointF[Program.iPointCount];

                        tsbUndo.Enabled = false;
                        tsbRedo.Enabled = true;
                    }
                    else
                    {
                        EditStep esNext = (EditStep)alEdit4[iCurrentStep4];

                        esNext.pProtect.CopyTo(fsCurrent.pfProtectZone1, 0);
                        esNext.pAlarm.CopyTo(fsCurrent.pfProtectZone2, 0);
                        esNext.pProtect3.CopyTo(fsCurrent.pfProtectZone3, 0);

                        tsbUndo.Enabled = true;
                        tsbRedo.Enabled = true;
                    }
                }
                else if (iCurrentFieldSet == 4)
                {
                    // Field set 4 follows the same steps, using iCurrentStep5 and alEdit5.
                    iCurrentStep5--;

                    if (iCurrentStep5 == -1)
                    {
                        fsCurrent.pfProtectZone2 = new PointF[Program.iPointCount];
                        fsCurrent.pfProtectZone1 = new PointF[Program.iPointCount];
                        fsCurrent.pfProtectZone3 = new PointF[Program.iPointCount];

                        pAlarmField = new PointF[Program.iPointCount];
                        pProtectField = new PointF[Program.iPointCount];
                        pProtectZone3 = new PointF[Program.iPointCount];

                        tsbUndo.Enabled = false;
                        tsbRedo.Enabled = true;
                    }
                    else
                    {
                        EditStep esNext = (EditStep)alEdit5[iCurrentStep5];

                        esNext.pProtect.CopyTo(fsCurrent.pfProtectZone1, 0);
                        esNext.pAlarm.CopyTo(fsCurrent.pfProtectZone2, 0);
                        esNext.pProtect3.CopyTo(fsCurrent.pfProtectZone3, 0);

                        tsbUndo.Enabled = true;
                        tsbRedo.Enabled = true;
                    }
                }
                else if (iCurrentFieldSet == 5)
                {
                    // Field set 5 follows the same steps, using iCurrentStep6 and alEdit6.
                    iCurrentStep6--;

                    if (iCurrentStep6 == -1)
                    {
                        fsCurrent.pfProtectZone2 = new PointF[Program.iPointCount];
                        fsCurrent.pfProtectZone1 = new PointF[Program.iPointCount];
                        fsCurrent.pfProtectZone3 = new PointF[Program.iPointCount];

                        pAlarmField = new PointF[Program.iPointCount];
                        pProtectField = new PointF[Program.iPointCount];
                        pProtectZone3 = new PointF[Program.iPointCount];

                        tsbUndo.Enabled = false;
                        tsbRedo.Enabled = true;
                    }
                    else
                    {
                        EditStep esNext = (EditStep)alEdit6[iCurrentStep6];

                        esNext.pProtect.CopyTo(fsCurrent.pfProtectZone1, 0);
                        esNext.pAlarm.CopyTo(fsCurrent.pfProtectZone2, 0);
                        esNext.pProtect3.CopyTo(fsCurrent.pfProtectZone3, 0);

                        tsbUndo.Enabled = true;
                        tsbRedo.Enabled = true;
                    }
                }
                else if (iCurrentFieldSet == 6)
                {
                    // Field set 6 follows the same steps, using iCurrentStep7 and alEdit7.
                    iCurrentStep7--;

                    if (iCurrentStep7 == -1)
                    {
                        fsCurrent.pfProtectZone2 = new PointF[Program.iPointCount];
                        fsCurrent.pfProtectZone1 = new PointF[Program.iPointCount];
                        fsCurrent.pfProtectZone3 = new PointF[Program.iPointCount];

                        pAlarmField = new PointF[Program.iPointCount];
                        pProtectField = new PointF[Program.iPointCount];
                        pProtectZone3 = new PointF[Program.iPointCount];

                        tsbUndo.Enabled = false;
                        tsbRedo.Enabled = true;
                    }
                    else
                    {
                        EditStep esNext = (EditStep)alEdit7[iCurrentStep7];

                        esNext.pProtect.CopyTo(fsCurrent.pfProtectZone1, 0);
                        esNext.pAlarm.CopyTo(fsCurrent.pfProtectZone2, 0);
                        esNext.pProtect3.CopyTo(fsCurrent.pfProtectZone3, 0);

                        tsbUndo.Enabled = true;
                        tsbRedo.Enabled = true;
                    }
                }
                else if (iCurrentFieldSet == 7)
                {
                    // Field set 7 follows the same steps, using iCurrentStep8 and alEdit8.
                    iCurrentStep8--;

                    if (iCurrentStep8 == -1)
                    {
                        fsCurrent.pfProtectZone2 = new PointF[Program.iPointCount];
                        fsCurrent.pfProtectZone1 = new PointF[Program.iPointCount];
                        fsCurrent.pfProtectZone3 = new PointF[Program.iPointCount];

                        pAlarmField = new PointF[Program.iPointCount];
                        pProtectField = new PointF[Program.iPointCount];
                        pProtectZone3 = new PointF[Program.iPointCount];

                        tsbUndo.Enabled = false;
                        tsbRedo.Enabled = true;
                    }
                    else
                    {
                        EditStep esNext = (EditStep)alEdit8[iCurrentStep8];

                        esNext.pProtect.CopyTo(fsCurrent.pfProtectZone1, 0);
                        esNext.pAlarm.CopyTo(fsCurrent.pfProtectZone2, 0);
                        esNext.pProtect3.CopyTo(fsCurrent.pfProtectZone3, 0);

                        tsbUndo.Enabled = true;
                        tsbRedo.Enabled = true;
                    }
                }
                else if (iCurrentFieldSet == 8)
                {
                    // Field set 8 follows the same steps, using iCurrentStep9 and alEdit9.
                    iCurrentStep9--;

                    if (iCurrentStep9 == -1)
                    {
                        fsCurrent.pfProtectZone2 = new PointF[Program.iPointCount];
                        fsCurrent.pfProtectZone1 = new PointF[Program.iPointCount];
                        fsCurrent.pfProtectZone3 = new PointF[Program.iPointCount];

                        pAlarmField = new PointF[Program.iPointCount];
                        pProtectField = new PointF[Program.iPointCount];
                        pProtectZone3 = new PointF[Program.iPointCount];

                        tsbUndo.Enabled = false;
                        tsbRedo.Enabled = true;
                    }
                    else
                    {
                        EditStep esNext = (EditStep)alEdit9[iCurrentStep9];

                        esNext.pProtect.CopyTo(fsCurrent.pfProtectZone1, 0);
                        esNext.pAlarm.CopyTo(fsCurrent.pfProtectZone2, 0);
                        esNext.pProtect3.CopyTo(fsCurrent.pfProtectZone3, 0);

                        tsbUndo.Enabled = true;
                        tsbRedo.Enabled = true;
                    }
                }
                else if (iCurrentFieldSet == 9)
                {
                    // Field set 9 follows the same steps, using iCurrentStep10 and alEdit10.
                    iCurrentStep10--;

                    if (iCurrentStep10 == -1)
                    {
                        fsCurrent.pfProtectZone2 = new PointF[Program.iPointCount];
                        fsCurrent.pfProtectZone1 = new PointF[Program.iPointCount];
                        fsCurrent.pfProtectZone3 = new PointF[Program.iPointCount];

                        pAlarmField = new PointF[Program.iPointCount];
                        pProtectField = new PointF[Program.iPointCount];
                        pProtectZone3 = new PointF[Program.iPointCount];

                        tsbUndo.Enabled = false;
                        tsbRedo.Enabled = true;
                    }
                    else
                    {
                        EditStep esNext = (EditStep)alEdit10[iCurrentStep10];

                        esNext.pProtect.CopyTo(fsCurrent.pfProtectZone1, 0);
                        esNext.pAlarm.CopyTo(fsCurrent.pfProtectZone2, 0);
                        esNext.pProtect3.CopyTo(fsCurrent.pfProtectZone3, 0);

                        tsbUndo.Enabled = true;
                        tsbRedo.Enabled = true;
                    }
                }
                else if (iCurrentFieldSet == 10)
                {
                    // Field set 10 follows the same steps, using iCurrentStep11 and alEdit11.
                    iCurrentStep11--;

                    if (iCurrentStep11 == -1)
                    {
                        fsCurrent.pfProtectZone2 = new PointF[Program.iPointCount];
                        fsCurrent.pfProtectZone1 = new PointF[Program.iPointCount];
                        fsCurrent.pfProtectZone3 = new PointF[Program.iPointCount];

                        pAlarmField = new PointF[Program.iPointCount];
                        pProtectField = new PointF[Program.iPointCount];
                        pProtectZone3 = new PointF[Program.iPointCount];

                        tsbUndo.Enabled = false;
                        tsbRedo.Enabled = true;
                    }
                    else
                    {
                        EditStep esNext = (EditStep)alEdit11[iCurrentStep11];

                        esNext.pProtect.CopyTo(fsCurrent.pfProtectZone1, 0);
                        esNext.pAlarm.CopyTo(fsCurrent.pfProtectZone2, 0);
                        esNext.pProtect3.CopyTo(fsCurrent.pfProtectZone3, 0);

                        tsbUndo.Enabled = true;
                        tsbRedo.Enabled = true;
                    }
                }
                else if (iCurrentFieldSet == 11)
                {
                    // Field set 11 follows the same steps, using iCurrentStep12 and alEdit12.
                    iCurrentStep12--;

                    if (iCurrentStep12 == -1)
                    {
                        fsCurrent.pfProtectZone2 = new PointF[Program.iPointCount];
                        fsCurrent.pfProtectZone1 = new PointF[Program.iPointCount];
                        fsCurrent.pfProtectZone3 = new PointF[Program.iPointCount];

                        pAlarmField = new PointF[Program.iPointCount];
                        pProtectField = new PointF[Program.iPointCount];
                        pProtectZone3 = new PointF[Program.iPointCount];

                        tsbUndo.Enabled = false;
                        tsbRedo.Enabled = true;
                    }
                    else
                    {
                        EditStep esNext = (EditStep)alEdit12[iCurrentStep12];

                        esNext.pProtect.CopyTo(fsCurrent.pfProtectZone1, 0);
                        esNext.pAlarm.CopyTo(fsCurrent.pfProtectZone2, 0);
                        esNext.pProtect3.CopyTo(fsCurrent.pfProtectZone3, 0);

                        tsbUndo.Enabled = true;
                        tsbRedo.Enabled = true;
                    }
                }
                else if (iCurrentFieldSet == 12)
                {
                    // Field set 12 follows the same steps, using iCurrentStep13 and alEdit13.
                    iCurrentStep13--;

                    if (iCurrentStep13 == -1)
                    {
                        fsCurrent.pfProtectZone2 = new PointF[Program.iPointCount];
                        fsCurrent.pfProtectZone1 = new PointF[Program.iPointCount];
                        fsCurrent.pfProtectZone3 = new PointF[Program.iPointCount];

                        pAlarmField = new PointF[Program.iPointCount];
                        pProtectField = new PointF[Program.iPointCount];
                        pProtectZone3 = new PointF[Program.iPointCount];

                        tsbUndo.Enabled = false;
                        tsbRedo.Enabled = true;
                    }
                    else
                    {
                        EditStep esNext = (EditStep)alEdit13[iCurrentStep13];

                        esNext.pProtect.CopyTo(fsCurrent.pfProtectZone1, 0);
                        esNext.pAlarm.CopyTo(fsCurrent.pfProtectZone2, 0);
                        esNext.pProtect3.CopyTo(fsCurrent.pfProtectZone3, 0);

                        tsbUndo.Enabled = true;
                        tsbRedo.Enabled = true;
                    }
                }
                else if (iCurrentFieldSet == 13)
                {
                    // Field set 13 follows the same steps, using iCurrentStep14 and alEdit14.
                    iCurrentStep14--;

                    if (iCurrentStep14 == -1)
                    {
                        fsCurrent.pfProtectZone2 = new PointF[Program.iPointCount];
                        fsCurrent.pfProtectZone1 = new PointF[Program.iPointCount];
                        fsCurrent.pfProtectZone3 = new PointF[Program.iPointCount];

                        pAlarmField = new PointF[Program.iPointCount];
                        pProtectField = new PointF[Program.iPointCount];
                        pProtectZone3 = new PointF[Program.iPointCount];

                        tsbUndo.Enabled = false;
                        tsbRedo.Enabled = true;
                    }
                    else
                    {
                        EditStep esNext = (EditStep)alEdit14[iCurrentStep14];

                        esNext.pProtect.CopyTo(fsCurrent.pfProtectZone1, 0);
                        esNext.pAlarm.CopyTo(fsCurrent.pfProtectZone2, 0);
                        esNext.pProtect3.CopyTo(fsCurrent.pfProtectZone3, 0);

                        tsbUndo.Enabled = true;
                        tsbRedo.Enabled = true;
                    }
                }
                else if (iCurrentFieldSet == 14)
                {
                    // Field set 14 follows the same steps, using iCurrentStep15 and alEdit15.
                    iCurrentStep15--;

                    if (iCurrentStep15 == -1)
                    {
                        fsCurrent.pfProtectZone2 = new PointF[Program.iPointCount];
                        fsCurrent.pfProtectZone1 = new PointF[Program.iPointCount];
                        fsCurrent.pfProtectZone3 = new PointF[Program.iPointCount];

                        pAlarmField = new PointF[Program.iPointCount];
                        pProtectField = new PointF[Program.iPointCount];
                        pProtectZone3 = new PointF[Program.iPointCount];

                        tsbUndo.Enabled = false;
                        tsbRedo.Enabled = true;
                    }
                    else
                    {
                        EditStep esNext = (EditStep)alEdit15[iCurrentStep15];

                        esNext.pProtect.CopyTo(fsCurrent.pfProtectZone1, 0);
                        esNext.pAlarm.CopyTo(fsCurrent.pfProtectZone2, 0);
                        esNext.pProtect3.CopyTo(fsCurrent.pfProtectZone3, 0);

                        tsbUndo.Enabled = true;
                        tsbRedo.Enabled = true;
                    }
                }
                else if (iCurrentFieldSet == 15)
                {
                    // Field set 15, the last index handled, follows the same steps, using
                    // iCurrentStep16 and alEdit16.
                    iCurrentStep16--;

                    if (iCurrentStep16 == -1)
                    {
                        fsCurrent.pfProtectZone2 = new PointF[Program.iPointCount];
                        fsCurrent.pfProtectZone1 = new PointF[Program.iPointCount];
                        fsCurrent.pfProtectZone3 = new PointF[Program.iPointCount];

                        pAlarmField = new PointF[Program.iPointCount];
                        pProtectField = new PointF[Program.iPointCount];
                        pProtectZone3 = new PointF[Program.iPointCount];

                        tsbUndo.Enabled = false;
                        tsbRedo.Enabled = true;
                    }
                    else
                    {
                        EditStep esNext = (EditStep)alEdit16[iCurrentStep16];

                        esNext.pProtect.CopyTo(fsCurrent.pfProtectZone1, 0);
                        esNext.pAlarm.CopyTo(fsCurrent.pfProtectZone2, 0);
                        esNext.pProtect3.CopyTo(fsCurrent.pfProtectZone3, 0);

                        tsbUndo.Enabled = true;
                        tsbRedo.Enabled = true;
                    }
                }

                // This loop runs after either branch and recomputes every screen point from the
                // restored physical point. After a reset, each screen point is PhysicsToScreen of
                // (0,0). All six arrays must hold at least Program.iPointCount elements, or
                // indexing throws into the catch.
                for (int i = 0; i < Program.iPointCount; i++)
                {
                    // Index i of each screen array pairs with index i of one zone: pProtectField
                    // with zone 1, pAlarmField with zone 2 and pProtectZone3 with zone 3.
                    pProtectField[i] = PhysicsToScreen(fsCurrent.pfProtectZone1[i]);
                    pAlarmField[i] = PhysicsToScreen(fsCurrent.pfProtectZone2[i]);
                    pProtectZone3[i] = PhysicsToScreen(fsCurrent.pfProtectZone3[i]);
                }

                // InitTools is called on every undo, after the screen arrays are refilled and
                // before the all-point arrays are rebuilt.
                InitTools();

                // The pfAll arrays are not part of EditStep. GetAllPhysicsPoints rebuilds them
                // here from the restored zones, so they stay in step with pfProtectZone1 to 3
                // after each undo.
                fsCurrent.pfAllProtectZone1 = GetAllPhysicsPoints(fsCurrent.pfProtectZone1);
                fsCurrent.pfAllProtectZone2 = GetAllPhysicsPoints(fsCurrent.pfProtectZone2);
                fsCurrent.pfAllProtectZone3 = GetAllPhysicsPoints(fsCurrent.pfProtectZone3);

                // fsCurrent is written back into its slot in ps.alFieldSets, so that list holds
                // the restored zones for the active set.
                ps.alFieldSets[iCurrentFieldSet] = fsCurrent;

                // Only the picView matching the active field set is invalidated for repainting. An
                // index outside 0 to 15 matches no case, so no picView is invalidated.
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

                // picMain is invalidated on every undo, whichever field set is active.
                picMain.Invalidate();
            }
            catch (Exception es)
            {
                // Only the stack trace is shown, not the exception message. Changes made before
                // the failure, such as the lowered counter and the cleared selection, stay in
                // place.
                MessageBox.Show(es.StackTrace);
            }
        }
    }
}
