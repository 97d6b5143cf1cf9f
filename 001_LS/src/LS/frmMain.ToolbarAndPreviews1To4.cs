/*
 * Handles the main form's drawing toolbar, the four field-set previews, the clear buttons and the
 * scan view. The rectangle tool turns three distances from a dialog into four corners and stores
 * each corner in the selected field's point array at an index derived from its angle. The edit
 * tool hands the selected field to an editor in physical units and merges the editor's steps into
 * the undo list of the current field set. Show-all fits the view to the fields' bounding box. The
 * point arrays pProtectField, pAlarmField and pProtectZone3 hold screen points of length
 * Program.iPointCount. iFieldSelected (0, 1, 2) picks one of them, and iCurrentFieldSet picks
 * which alEditN list and iCurrentStepN cursor apply.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO.Ports;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Imaging;
namespace LS
{
    /// <summary>
    /// frmMain 的摘要说明。
    /// </summary>
    public partial class frmMain : System.Windows.Forms.Form
    {
		#region	工具栏按钮事件处理
		//□
		private void tsbRectangle_Click(object sender, System.EventArgs e)
		{
			// Switching to this tool clears the selection and every in-progress polyline, pie and
			// move anchor, so points left by an earlier tool are not reused. The repaint then
			// shows the view without them.
			iToolType = (int)ToolType.Rectangle;
			alSelected.Clear();
			InitTools();
			pNow=PointF.Empty;
			pNext=PointF.Empty;
			pStart=PointF.Empty;
			pEnd = PointF.Empty;
			iNoEnd=0;
			iNoStart=0;
			pMoveStart=PointF.Empty;			
			pPieStart=new PointF();
			pPieEnd = new PointF();
			picMain.Invalidate();
			
			// The dialog gets the selected field, device type and operate mode. Nothing below runs
			// unless the user confirms with OK.
			frmRectangle frmR = new frmRectangle(iFieldSelected,iDeviceType,iOperateMode);
			if(frmR.ShowDialog()==DialogResult.OK)
			{
				EditStep stepR=new EditStep();				
				stepR.pProtect=new PointF[Program.iPointCount];
				stepR.pAlarm=new PointF[Program.iPointCount];
                
                double dLength=Convert.ToDouble(frmR.txtLength.Text);
                double left=Convert.ToDouble(frmR.txtLeft.Text);
                double right=Convert.ToDouble(frmR.txtRight.Text);
                // Corners in physical units run right-near, right-far, left-far, left-near, with
                // left measured to the negative X side. For example, left 1, right 2 and length 3
                // give (2,0), (2,3), (-1,3) and (-1,0) before PhysicsToScreen converts them.
                PointF[] pT=new PointF[4];
                pT[0] = PhysicsToScreen(new PointF((float)right, 0));
                pT[1] = PhysicsToScreen(new PointF((float)right, ((float)dLength)));
                pT[2] = PhysicsToScreen(new PointF((float)(-left), ((float)dLength)));
                pT[3] = PhysicsToScreen(new PointF((float)(-left), 0));
				// The chosen array is replaced with a fresh one, so only the four corner slots are
				// set and every other slot stays PointF.Empty, which is (0,0).
				if(iFieldSelected==0)
				{						
					pProtectField=new PointF[Program.iPointCount];
                    for (int i = 0; i < 4; i++)
                    {
                        // The slot is the angle from getAngel shifted by 45 and divided by the
                        // angle resolution; the two factors of 100 cancel out. For example, angle
                        // 90 at resolution 0.5 gives 135*100/50 = 270. The cast truncates, and an
                        // index outside the array throws IndexOutOfRangeException.
                        int count = (int)((getAngel(pT[i].X, pT[i].Y) + 45) * 100 / (Program.dAngleResolution * 100));
                        pProtectField[count] = pT[i];
                    }
                }
				if(iFieldSelected==1)
				{						
					pAlarmField=new PointF[Program.iPointCount];					
                    for (int i = 0; i < 4; i++)
                    {
                        int count = (int)((getAngel(pT[i].X, pT[i].Y) + 45) * 100 / (Program.dAngleResolution * 100));
                        pAlarmField[count] = pT[i];
                    }

				}
                if (iFieldSelected == 2)
                {
                    pProtectZone3 = new PointF[Program.iPointCount];
                    for (int i = 0; i < 4; i++)
                    {
                        int count = (int)((getAngel(pT[i].X, pT[i].Y) + 45) * 100 / (Program.dAngleResolution * 100));
                        pProtectZone3[count] = pT[i];
                    }

                }
                // With no current field set the method returns here after the point array has
                // already been replaced. The edited flag, SerializeNow and the undo step are
                // skipped, and the toolbar button stays checked.
                if (iCurrentFieldSet == -1) return;
				// These steps run only after an accepted dialog: mark points edited, call
				// SerializeNow, record the undo step, then mark the project unsaved.
				bPointsEdited=true;
                SerializeNow();
				saveRedoOrUndoStep();
				bSaved=false;
			}
			
            // Reached whether the dialog was accepted or cancelled, so the tool button does not
            // stay pressed.
            tsbRectangle.Checked = false;
		}

		//编辑图形
		private void tsbEdit_Click(object sender, System.EventArgs e)
		{
			// pNew is a copy of the selected field converted to physical units. pOld is the screen
			// array itself, the same reference and not a copy. Both are passed by ref to the
			// editor.
			PointF[] pNew=new PointF[Program.iPointCount];
			PointF[] pOld;
			
			// Any value other than 0 or 1, including 2, falls to the last branch and edits
			// pProtectZone3.
			if(iFieldSelected==0)
			{
				for(int i=0;i<Program.iPointCount;i++)
				{
					pNew[i]=ScreenToPhysics(pProtectField[i]);
				}
				pOld=pProtectField;
			}
			else if(iFieldSelected==1)
			{
				for(int i=0;i<Program.iPointCount;i++)
				{
					pNew[i]=ScreenToPhysics(pAlarmField[i]);
				}
				pOld=pAlarmField;
			}
			else
			{
				for(int i=0;i<Program.iPointCount;i++)
				{
					pNew[i]=ScreenToPhysics(pProtectZone3[i]);
				}
				pOld=pProtectZone3;
			}

			EditStep stepEdit=new EditStep();
			stepEdit.pProtect=new PointF[Program.iPointCount];

			frmEdit frmE=new frmEdit(ref pNew,ref pOld,this);
			// History is merged only when the user pressed OK and the editor reports that
			// something actually changed.
			if(frmE.ShowDialog()==DialogResult.OK && frmE.bEdited)
			{
				// The flag is set before the -1 check below. An edit made while no field set is
				// current is still flagged, but no history is merged and the clean-up at the end
				// is skipped.
				bPointsEdited=true;
				int count = 0;
                if (iCurrentFieldSet == -1) return;
				// Each field set 0 to 15 keeps its own step list and cursor. Steps after the
				// cursor are removed from the end backwards, the editor's steps are appended, and
				// the cursor becomes the start of the appended block plus the editor's own cursor.
				// Example: 5 entries with cursor 2 leave 3 entries; appending 4 steps with
				// iCurstep 3 gives a count of 7 and a cursor of 7-4+3 = 6, the last entry.
				if(iCurrentFieldSet==0)
				{
					count= alEdit1.Count;
					for(int i=count-1;i>iCurrentStep1;i--)
					{
						alEdit1.RemoveAt(i);
					}
					alEdit1.AddRange(frmE.alEdit);
					iCurrentStep1=alEdit1.Count-frmE.alEdit.Count+frmE.iCurstep;
					// Button rule: an empty list disables both buttons. A cursor of -1 means no
					// step is applied, so only Redo is enabled. A cursor on the last entry enables
					// only Undo. Any position in between enables both.
					if(alEdit1.Count==0)
					{
						tsbUndo.Enabled=false;
						tsbRedo.Enabled=false;
					}
					else if(iCurrentStep1==-1 && alEdit1.Count>0)
					{
						tsbUndo.Enabled=false;
						tsbRedo.Enabled=true;
					}
					else if(iCurrentStep1==alEdit1.Count-1 && alEdit1.Count>0)
					{
						tsbUndo.Enabled=true;
						tsbRedo.Enabled=false;
					}
					else
					{
						tsbUndo.Enabled=true;
						tsbRedo.Enabled=true;
					}
				}
				else if(iCurrentFieldSet==1)
				{
					// Same truncate, append and cursor rule as above, applied to the second field
					// set's list and cursor.
					count=alEdit2.Count;
					for(int i=count-1;i>iCurrentStep2;i--)
					{
						alEdit2.RemoveAt(i);
					}
					alEdit2.AddRange(frmE.alEdit);
					iCurrentStep2=alEdit2.Count-frmE.alEdit.Count+frmE.iCurstep;
					if(alEdit2.Count==0)
					{
						tsbUndo.Enabled=false;
						tsbRedo.Enabled=false;
					}
					else if(iCurrentStep2==-1 && alEdit2.Count>0)
					{
						tsbUndo.Enabled=false;
						tsbRedo.Enabled=true;
					}
					else if(iCurrentStep2==alEdit2.Count-1 && alEdit2.Count>0)
					{
						tsbUndo.Enabled=true;
						tsbRedo.Enabled=false;
					}
					else
					{
						tsbUndo.Enabled=true;
						tsbRedo.Enabled=true;
					}
				}
				else if(iCurrentFieldSet==2)
				{
					// Third field set: redo steps beyond iCurrentStep3 are dropped before the
					// editor's steps are appended.
					count=alEdit3.Count;
					for(int i=count-1;i>iCurrentStep3;i--)
					{
						alEdit3.RemoveAt(i);
					}
					alEdit3.AddRange(frmE.alEdit);
					iCurrentStep3=alEdit3.Count-frmE.alEdit.Count+frmE.iCurstep;
					if(alEdit3.Count==0)
					{
						tsbUndo.Enabled=false;
						tsbRedo.Enabled=false;
					}
					else if(iCurrentStep3==-1 && alEdit3.Count>0)
					{
						tsbUndo.Enabled=false;
						tsbRedo.Enabled=true;
					}
					else if(iCurrentStep3==alEdit3.Count-1 && alEdit3.Count>0)
					{
						tsbUndo.Enabled=true;
						tsbRedo.Enabled=false;
					}
					else
					{
						tsbUndo.Enabled=true;
						tsbRedo.Enabled=true;
					}
				}
				else if(iCurrentFieldSet==3)
				{
					// Fourth field set, handled with the same pattern.
					count= alEdit4.Count;
					for(int i=count-1;i>iCurrentStep4;i--)
					{
						alEdit4.RemoveAt(i);
					}
					alEdit4.AddRange(frmE.alEdit);
					iCurrentStep4=alEdit4.Count-frmE.alEdit.Count+frmE.iCurstep;
					if(alEdit4.Count==0)
					{
						tsbUndo.Enabled=false;
						tsbRedo.Enabled=false;
					}
					else if(iCurrentStep4==-1 && alEdit4.Count>0)
					{
						tsbUndo.Enabled=false;
						tsbRedo.Enabled=true;
					}
					else if(iCurrentStep4==alEdit4.Count-1 && alEdit4.Count>0)
					{
						tsbUndo.Enabled=true;
						tsbRedo.Enabled=false;
					}
					else
					{
						tsbUndo.Enabled=true;
						tsbRedo.Enabled=true;
					}
				}
				else if(iCurrentFieldSet==4)
				{
					count= alEdit5.Count;
					for(int i=count-1;i>iCurrentStep5;i--)
					{
						alEdit5.RemoveAt(i);
					}
					alEdit5.AddRange(frmE.alEdit);
					iCurrentStep5=alEdit5.Count-frmE.alEdit.Count+frmE.iCurstep;
					if(alEdit5.Count==0)
					{
						tsbUndo.Enabled=false;
						tsbRedo.Enabled=false;
					}
					else if(iCurrentStep5==-1 && alEdit5.Count>0)
					{
						tsbUndo.Enabled=false;
						tsbRedo.Enabled=true;
					}
					else if(iCurrentStep5==alEdit5.Count-1 && alEdit5.Count>0)
					{
						tsbUndo.Enabled=true;
						tsbRedo.Enabled=false;
					}
					else
					{
						tsbUndo.Enabled=true;
						tsbRedo.Enabled=true;
					}
				}
				else if(iCurrentFieldSet==5)
				{
					count= alEdit6.Count;
					for(int i=count-1;i>iCurrentStep6;i--)
					{
						alEdit6.RemoveAt(i);
					}
					alEdit6.AddRange(frmE.alEdit);
					iCurrentStep6=alEdit6.Count-frmE.alEdit.Count+frmE.iCurstep;
					if(alEdit6.Count==0)
					{
						tsbUndo.Enabled=false;
						tsbRedo.Enabled=false;
					}
					else if(iCurrentStep6==-1 && alEdit6.Count>0)
					{
						tsbUndo.Enabled=false;
						tsbRedo.Enabled=true;
					}
					else if(iCurrentStep6==alEdit6.Count-1 && alEdit6.Count>0)
					{
						tsbUndo.Enabled=true;
						tsbRedo.Enabled=false;
					}
					else
					{
						tsbUndo.Enabled=true;
						tsbRedo.Enabled=true;
					}
				}
				
				// This starts a new if chain instead of continuing the else-if. Because
				// iCurrentFieldSet holds a single value, only one branch still runs.
				if(iCurrentFieldSet==6)
				{
					count= alEdit7.Count;
					for(int i=count-1;i>iCurrentStep7;i--)
					{
						alEdit7.RemoveAt(i);
					}
					alEdit7.AddRange(frmE.alEdit);
					iCurrentStep7=alEdit7.Count-frmE.alEdit.Count+frmE.iCurstep;
					if(alEdit7.Count==0)
					{
						tsbUndo.Enabled=false;
						tsbRedo.Enabled=false;
					}
					else if(iCurrentStep7==-1 && alEdit7.Count>0)
					{
						tsbUndo.Enabled=false;
						tsbRedo.Enabled=true;
					}
					else if(iCurrentStep7==alEdit7.Count-1 && alEdit7.Count>0)
					{
						tsbUndo.Enabled=true;
						tsbRedo.Enabled=false;
					}
					else
					{
						tsbUndo.Enabled=true;
						tsbRedo.Enabled=true;
					}
				}
				else if(iCurrentFieldSet==7)
				{
					count= alEdit8.Count;
					for(int i=count-1;i>iCurrentStep8;i--)
					{
						alEdit8.RemoveAt(i);
					}
					alEdit8.AddRange(frmE.alEdit);
					iCurrentStep8=alEdit8.Count-frmE.alEdit.Count+frmE.iCurstep;
					if(alEdit8.Count==0)
					{
						tsbUndo.Enabled=false;
						tsbRedo.Enabled=false;
					}
					else if(iCurrentStep8==-1 && alEdit8.Count>0)
					{
						tsbUndo.Enabled=false;
						tsbRedo.Enabled=true;
					}
					else if(iCurrentStep8==alEdit8.Count-1 && alEdit8.Count>0)
					{
						tsbUndo.Enabled=true;
						tsbRedo.Enabled=false;
					}
					else
					{
						tsbUndo.Enabled=true;
						tsbRedo.Enabled=true;
					}
				}
				else if(iCurrentFieldSet==8)
				{
					// Field sets 9 to 16 repeat the same merge and the same button rule, each on
					// its own alEditN and iCurrentStepN pair.
					count= alEdit9.Count;
					for(int i=count-1;i>iCurrentStep9;i--)
					{
						alEdit9.RemoveAt(i);
					}
					alEdit9.AddRange(frmE.alEdit);
					iCurrentStep9=alEdit9.Count-frmE.alEdit.Count+frmE.iCurstep;
					if(alEdit9.Count==0)
					{
						tsbUndo.Enabled=false;
						tsbRedo.Enabled=false;
					}
					else if(iCurrentStep9==-1 && alEdit9.Count>0)
					{
						tsbUndo.Enabled=false;
						tsbRedo.Enabled=true;
					}
					else if(iCurrentStep9==alEdit9.Count-1 && alEdit9.Count>0)
					{
						tsbUndo.Enabled=true;
						tsbRedo.Enabled=false;
					}
					else
					{
						tsbUndo.Enabled=true;
						tsbRedo.Enabled=true;
					}
				}
				else if(iCurrentFieldSet==9)
				{
					count= alEdit10.Count;
					for(int i=count-1;i>iCurrentStep10;i--)
					{
						alEdit10.RemoveAt(i);
					}
					alEdit10.AddRange(frmE.alEdit);
					iCurrentStep10=alEdit10.Count-frmE.alEdit.Count+frmE.iCurstep;
					if(alEdit10.Count==0)
					{
						tsbUndo.Enabled=false;
						tsbRedo.Enabled=false;
					}
					else if(iCurrentStep10==-1 && alEdit10.Count>0)
					{
						tsbUndo.Enabled=false;
						tsbRedo.Enabled=true;
					}
					else if(iCurrentStep10==alEdit10.Count-1 && alEdit10.Count>0)
					{
						tsbUndo.Enabled=true;
						tsbRedo.Enabled=false;
					}
					else
					{
						tsbUndo.Enabled=true;
						tsbRedo.Enabled=true;
					}
				}
				else if(iCurrentFieldSet==10)
				{
					count= alEdit11.Count;
					for(int i=count-1;i>iCurrentStep11;i--)
					{
						alEdit11.RemoveAt(i);
					}
					alEdit11.AddRange(frmE.alEdit);
					iCurrentStep11=alEdit11.Count-frmE.alEdit.Count+frmE.iCurstep;
					if(alEdit11.Count==0)
					{
						tsbUndo.Enabled=false;
						tsbRedo.Enabled=false;
					}
					else if(iCurrentStep11==-1 && alEdit11.Count>0)
					{
						tsbUndo.Enabled=false;
						tsbRedo.Enabled=true;
					}
					else if(iCurrentStep11==alEdit11.Count-1 && alEdit11.Count>0)
					{
						tsbUndo.Enabled=true;
						tsbRedo.Enabled=false;
					}
					else
					{
						tsbUndo.Enabled=true;
						tsbRedo.Enabled=true;
					}
				}
				else if(iCurrentFieldSet==11)
				{
					count= alEdit12.Count;
					for(int i=count-1;i>iCurrentStep12;i--)
					{
						alEdit12.RemoveAt(i);
					}
					alEdit12.AddRange(frmE.alEdit);
					iCurrentStep12=alEdit12.Count-frmE.alEdit.Count+frmE.iCurstep;
					if(alEdit12.Count==0)
					{
						tsbUndo.Enabled=false;
						tsbRedo.Enabled=false;
					}
					else if(iCurrentStep12==-1 && alEdit12.Count>0)
					{
						tsbUndo.Enabled=false;
						tsbRedo.Enabled=true;
					}
					else if(iCurrentStep12==alEdit12.Count-1 && alEdit12.Count>0)
					{
						tsbUndo.Enabled=true;
						tsbRedo.Enabled=false;
					}
					else
					{
						tsbUndo.Enabled=true;
						tsbRedo.Enabled=true;
					}
				}
				else if(iCurrentFieldSet==12)
				{
					count= alEdit13.Count;
					for(int i=count-1;i>iCurrentStep13;i--)
					{
						alEdit13.RemoveAt(i);
					}
					alEdit13.AddRange(frmE.alEdit);
					iCurrentStep13=alEdit13.Count-frmE.alEdit.Count+frmE.iCurstep;
					if(alEdit13.Count==0)
					{
						tsbUndo.Enabled=false;
						tsbRedo.Enabled=false;
					}
					else if(iCurrentStep13==-1 && alEdit13.Count>0)
					{
						tsbUndo.Enabled=false;
						tsbRedo.Enabled=true;
					}
					else if(iCurrentStep13==alEdit13.Count-1 && alEdit13.Count>0)
					{
						tsbUndo.Enabled=true;
						tsbRedo.Enabled=false;
					}
					else
					{
						tsbUndo.Enabled=true;
						tsbRedo.Enabled=true;
					}
				}
				else if(iCurrentFieldSet==13)
				{
					count= alEdit14.Count;
					for(int i=count-1;i>iCurrentStep14;i--)
					{
						alEdit14.RemoveAt(i);
					}
					alEdit14.AddRange(frmE.alEdit);
					iCurrentStep14=alEdit14.Count-frmE.alEdit.Count+frmE.iCurstep;
					if(alEdit14.Count==0)
					{
						tsbUndo.Enabled=false;
						tsbRedo.Enabled=false;
					}
					else if(iCurrentStep14==-1 && alEdit14.Count>0)
					{
						tsbUndo.Enabled=false;
						tsbRedo.Enabled=true;
					}
					else if(iCurrentStep14==alEdit14.Count-1 && alEdit14.Count>0)
					{
						tsbUndo.Enabled=true;
						tsbRedo.Enabled=false;
					}
					else
					{
						tsbUndo.Enabled=true;
						tsbRedo.Enabled=true;
					}
				}
				else if(iCurrentFieldSet==14)
				{
					count= alEdit15.Count;
					for(int i=count-1;i>iCurrentStep15;i--)
					{
						alEdit15.RemoveAt(i);
					}
					alEdit15.AddRange(frmE.alEdit);
					iCurrentStep15=alEdit15.Count-frmE.alEdit.Count+frmE.iCurstep;
					if(alEdit15.Count==0)
					{
						tsbUndo.Enabled=false;
						tsbRedo.Enabled=false;
					}
					else if(iCurrentStep15==-1 && alEdit15.Count>0)
					{
						tsbUndo.Enabled=false;
						tsbRedo.Enabled=true;
					}
					else if(iCurrentStep15==alEdit15.Count-1 && alEdit15.Count>0)
					{
						tsbUndo.Enabled=true;
						tsbRedo.Enabled=false;
					}
					else
					{
						tsbUndo.Enabled=true;
						tsbRedo.Enabled=true;
					}
				}
				else if(iCurrentFieldSet==15)
				{
					// Last branch. A current set above 15 matches none, so the editor's steps are
					// not recorded anywhere.
					count= alEdit16.Count;
					for(int i=count-1;i>iCurrentStep16;i--)
					{
						alEdit16.RemoveAt(i);
					}
					alEdit16.AddRange(frmE.alEdit);
					iCurrentStep16=alEdit16.Count-frmE.alEdit.Count+frmE.iCurstep;
					if(alEdit16.Count==0)
					{
						tsbUndo.Enabled=false;
						tsbRedo.Enabled=false;
					}
					else if(iCurrentStep16==-1 && alEdit16.Count>0)
					{
						tsbUndo.Enabled=false;
						tsbRedo.Enabled=true;
					}
					else if(iCurrentStep16==alEdit16.Count-1 && alEdit16.Count>0)
					{
						tsbUndo.Enabled=true;
						tsbRedo.Enabled=false;
					}
					else
					{
						tsbUndo.Enabled=true;
						tsbRedo.Enabled=true;
					}
				}
			}
			// Runs after OK or cancel, but not after the early return above. It clears the
			// selection, repaints and releases the edit button.
			alSelected.Clear();
			picMain.Invalidate();
            tsbEdit.Checked = false;
		}
		
		/// <summary>
		/// 得到显示区域
		/// </summary>
		private RectangleF GetMaxRectangle(PointF[] pProtect,PointF[] pAlarm,PointF[] pProtect3)
		{
			try
			{
				// All bounds start at zero, so the box always contains the origin. For example,
				// points with X from 2 to 5 give left 0 and width 5. Unset slots are (0,0) and do
				// not widen it either.
				float left=0;
				float right=0;
				float top=0;
				float down=0;

				//打印区域计算时，不含限制区域
				if(iOperateMode==0 || iOperateMode==1)
				{
					for(int i=0;i<Program.iPointCount;i++)
					{
						if(left>pProtect[i].X)left=pProtect[i].X;
						if(left>pAlarm[i].X)left=pAlarm[i].X;					
			
						if(right<pProtect[i].X)right=pProtect[i].X;
						if(right<pAlarm[i].X)right=pAlarm[i].X;
			
						if(top>pProtect[i].Y)top=pProtect[i].Y;
						if(top>pAlarm[i].Y)top=pAlarm[i].Y;
				
						if(down<pProtect[i].Y)down=pProtect[i].Y;
						if(down<pAlarm[i].Y)down=pAlarm[i].Y;
					}
				}
					//发射器的打印区域计算时，包含限制区域
				else
				{
					for(int i=0;i<Program.iPointCount;i++)
					{
						if(left>pProtect[i].X)left=pProtect[i].X;
						if(left>pAlarm[i].X)left=pAlarm[i].X;					
						if(left>pProtect3[i].X)left=pProtect3[i].X;
			
						if(right<pProtect[i].X)right=pProtect[i].X;
						if(right<pAlarm[i].X)right=pAlarm[i].X;
						if(right<pProtect3[i].X)right=pProtect3[i].X;
			
						if(top>pProtect[i].Y)top=pProtect[i].Y;
						if(top>pAlarm[i].Y)top=pAlarm[i].Y;
						if(top>pProtect3[i].Y)top=pProtect3[i].Y;
				
						if(down<pProtect[i].Y)down=pProtect[i].Y;
						if(down<pAlarm[i].Y)down=pAlarm[i].Y;
						if(down<pProtect3[i].Y)down=pProtect3[i].Y;
					}
				}
				// top is the smallest Y and down the largest, so the height is down - top and
				// never negative.
				return new RectangleF(left,top,right-left,down-top);	
			}
			catch(Exception)
			{
				MessageBox.Show("获得最大显示区域错误！");
				return new Rectangle(0,0,0,0);
			}
		}

		//全部显示
		private void tsbShowAll_Click(object sender, System.EventArgs e)
		{
            try
            {
                // SerializeNow runs first, and the bounding box is then taken from fsCurrent's
                // zone arrays. ResetZeroPoint, adjustScale and RebuildPoints follow in that order,
                // using that box.
                SerializeNow();
                RectangleF rMax = GetMaxRectangle(fsCurrent.pfProtectZone1, fsCurrent.pfProtectZone2, fsCurrent.pfProtectZone3);
                ResetZeroPoint();
                adjustScale(rMax);
                RebuildPoints();
                // While a polyline is being drawn, its start and next anchors are re-read from the
                // field's array at the stored indexes. This keeps the rubber-band line matched to
                // the array after rescaling.
                if (iToolType == (int)ToolType.Polyline && !pStart.IsEmpty)
                {
                    if (iFieldSelected == 0)
                    {
                        pNext = pProtectField[iNext];
                        pStart = pProtectField[iNoStart];
                    }
                    else if (iFieldSelected == 1)
                    {
                        pNext = pAlarmField[iNext];
                        pStart = pAlarmField[iNoStart];
                    }
                    else if (iFieldSelected == 2)
                    {
                        pNext = pProtectZone3[iNext];
                        pStart = pProtectZone3[iNoStart];
                    }
                }
                picMain.Invalidate();
            }
            catch (Exception)
            {
                MessageBox.Show("全部显示出现错误!");
            }


        }

		//当场1预览区域的绘制
		private void picView1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Draws field set 0, the same index checked against iCurrentFieldSet below, and passes
			// half the width and the height less 20.
			DrawPreview(e.Graphics,120,0,picView1.Width/2,picView1.Height-20);
            // The blue frame is drawn only when this preview's set is the current one and its
            // checkbox is ticked. The rectangle is inset 2 pixels and shrunk by 9 so the frame
            // stays inside the control.
            if(iCurrentFieldSet == 0 && ckbCase1.Checked)
            {
                Rectangle tRect = new Rectangle(2, 2, picView1.Width - 9, picView1.Height - 9);
                e.Graphics.DrawRectangle(Pens.Blue, tRect);
            }
		}

		//当场2预览区域的绘制
		private void picView2_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
            // Same as the first preview, for field set index 1.
            DrawPreview(e.Graphics, 120, 1, picView2.Width / 2, picView2.Height - 20);
            if (iCurrentFieldSet == 1 && ckbCase2.Checked)
            {
                Rectangle tRect = new Rectangle(2, 2, picView2.Width - 9, picView2.Height - 9);
                e.Graphics.DrawRectangle(Pens.Blue, tRect);
            }
		}

		//当场3预览区域的绘制
		private void picView3_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
            // Same as the first preview, for field set index 2.
            DrawPreview(e.Graphics, 120, 2, picView3.Width / 2, picView3.Height - 20);
            if (iCurrentFieldSet == 2 && ckbCase3.Checked)
            {
                Rectangle tRect = new Rectangle(2, 2, picView3.Width - 9, picView3.Height - 9);
                e.Graphics.DrawRectangle(Pens.Blue, tRect);
            }
		}

		//当场4预览区域的绘制
		private void picView4_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
            // Same as the first preview, for field set index 3.
            DrawPreview(e.Graphics, 120, 3, picView4.Width / 2, picView4.Height - 20);
            if (iCurrentFieldSet == 3 && ckbCase4.Checked)
            {
                Rectangle tRect = new Rectangle(2, 2, picView4.Width - 9, picView4.Height - 9);
                e.Graphics.DrawRectangle(Pens.Blue, tRect);
            }
		}

        //当场1的清除按钮
        private void btClear1_Click(object sender, System.EventArgs e)
        {
            // Clears this button's own step list, then empties the working arrays and fsCurrent.
            // Unlike the other three clear buttons, it leaves bPointsEdited false.
            alSelected.Clear();
            alEdit1.Clear();

            pProtectField = new PointF[Program.iPointCount];
            pAlarmField = new PointF[Program.iPointCount];
            pProtectZone3 = new PointF[Program.iPointCount];
            bSaved = false;
            bPointsEdited = false;
            fsCurrent = new FieldSet();
            // The name is the one-based text of the current set index; for example, set 0 becomes
            // "1".
            fsCurrent.field_Name = (iCurrentFieldSet + 1).ToString();
            fsCurrent.pfProtectZone1 = new PointF[Program.iPointCount];
            fsCurrent.pfProtectZone2 = new PointF[Program.iPointCount];
            fsCurrent.pfAllProtectZone1 = new PointF[Program.iPointCount];
            fsCurrent.pfAllProtectZone2 = new PointF[Program.iPointCount];
            fsCurrent.pfProtectZone3 = new PointF[Program.iPointCount];
            fsCurrent.pfAllProtectZone3 = new PointF[Program.iPointCount];

            // The slot written is the one for iCurrentFieldSet, so the stored list now holds the
            // empty fsCurrent object itself.
            ps.alFieldSets[iCurrentFieldSet] = fsCurrent;

            // Resetting the tools and anchors drops any drawing in progress. Only the main view
            // and this button's preview are repainted.
            InitTools();
            pStart = PointF.Empty;
            pNow = PointF.Empty;
            picMain.Invalidate();
            picView1.Invalidate();
        }

        //当场4的清除按钮
        private void btClear4_Click(object sender, System.EventArgs e)
        {
            // Clears alEdit4 and writes an empty field set into the current set's slot, marking
            // points edited and the project unsaved.
            alSelected.Clear();
            alEdit4.Clear();

            pProtectField = new PointF[Program.iPointCount];
            pAlarmField = new PointF[Program.iPointCount];
            pProtectZone3 = new PointF[Program.iPointCount];
            bSaved = false;
            bPointsEdited = true;

            fsCurrent = new FieldSet();
            fsCurrent.field_Name = (iCurrentFieldSet + 1).ToString();
            fsCurrent.pfProtectZone1 = new PointF[Program.iPointCount];
            fsCurrent.pfProtectZone2 = new PointF[Program.iPointCount];
            fsCurrent.pfAllProtectZone1 = new PointF[Program.iPointCount];
            fsCurrent.pfAllProtectZone2 = new PointF[Program.iPointCount];
            fsCurrent.pfProtectZone3 = new PointF[Program.iPointCount];
            fsCurrent.pfAllProtectZone3 = new PointF[Program.iPointCount];

            ps.alFieldSets[iCurrentFieldSet] = fsCurrent;

            InitTools();
            pStart = PointF.Empty;
            pNow = PointF.Empty;
            picMain.Invalidate();
            picView4.Invalidate();
        }

        //当场3的清除按钮
        private void btClear3_Click(object sender, System.EventArgs e)
        {
            // Same reset as the other clear buttons, using alEdit3 and repainting picView3.
            alSelected.Clear();
            alEdit3.Clear();

            pProtectField = new PointF[Program.iPointCount];
            pAlarmField = new PointF[Program.iPointCount];
            pProtectZone3 = new PointF[Program.iPointCount];
            bSaved = false;
            bPointsEdited = true;

            fsCurrent = new FieldSet();
            fsCurrent.field_Name = (iCurrentFieldSet + 1).ToString();
            fsCurrent.pfProtectZone1 = new PointF[Program.iPointCount];
            fsCurrent.pfProtectZone2 = new PointF[Program.iPointCount];
            fsCurrent.pfAllProtectZone1 = new PointF[Program.iPointCount];
            fsCurrent.pfAllProtectZone2 = new PointF[Program.iPointCount];
            fsCurrent.pfProtectZone3 = new PointF[Program.iPointCount];
            fsCurrent.pfAllProtectZone3 = new PointF[Program.iPointCount];

            ps.alFieldSets[iCurrentFieldSet] = fsCurrent;

            InitTools();
            pStart = PointF.Empty;
            pNow = PointF.Empty;
            picMain.Invalidate();
            picView3.Invalidate();
        }

        //当场2的清除按钮
        private void btClear2_Click(object sender, System.EventArgs e)
        {
            // Same reset as the other clear buttons, using alEdit2 and repainting picView2.
            alSelected.Clear();
            alEdit2.Clear();

            pProtectField = new PointF[Program.iPointCount];
            pAlarmField = new PointF[Program.iPointCount];
            pProtectZone3 = new PointF[Program.iPointCount];
            bSaved = false;
            bPointsEdited = true;

            fsCurrent = new FieldSet();
            fsCurrent.field_Name = (iCurrentFieldSet + 1).ToString();
            fsCurrent.pfProtectZone1 = new PointF[Program.iPointCount];
            fsCurrent.pfProtectZone2 = new PointF[Program.iPointCount];
            fsCurrent.pfAllProtectZone1 = new PointF[Program.iPointCount];
            fsCurrent.pfAllProtectZone2 = new PointF[Program.iPointCount];
            fsCurrent.pfProtectZone3 = new PointF[Program.iPointCount];
            fsCurrent.pfAllProtectZone3 = new PointF[Program.iPointCount];

            ps.alFieldSets[iCurrentFieldSet] = fsCurrent;

            InitTools();
            pStart = PointF.Empty;
            pNow = PointF.Empty;
            picMain.Invalidate();
            picView2.Invalidate();
        }

        //调整左右上下按钮
        private void picMain_Resize(object sender, System.EventArgs e)
        {
            // The arrow buttons are kept centred on the edges of picMain. The top and bottom ones
            // are shifted down by the toolstrip's height. Example: with picMain 400 wide and btUp
            // 20 wide, btUp.Left is 190.
            btUp.Top = tspDraw.Height;
            btUp.Left = (picMain.Width - btUp.Width) / 2;
            btLeft.Left = 0;
            btLeft.Top = (picMain.Height - btLeft.Height) / 2;
            btDown.Top = picMain.Height - btDown.Height + tspDraw.Height;
            btDown.Left = (picMain.Width - btDown.Width) / 2;
            btRight.Left = picMain.Width - btRight.Width;
            btRight.Top = (picMain.Height - btRight.Width) / 2;
        }

        //扫描显示---绘图
        private void picScan_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // Paint order matters: background, then all fields, then live data on top. Live data
            // is drawn only when the communication mode is 8.
            ScanDrawBackground(e.Graphics, picScan);
            ScanDrawAllField(e.Graphics);
            if (iCommunictionMode == 8)
            {
                ScanDrawRealdata(ptsReal, e.Graphics);
            }
        }
		#endregion

    }
}
