/*
 * Edits and previews scan-field outlines held as point arrays indexed by scan step, where index i
 * lies at i*Program.dProAngRes-45 degrees around the sensor center (iCenterX, iCenterY). Mouse-up
 * handling finishes the active tool: a box selection or point drag, a pie sector through
 * InsertPie, or a freehand stroke through InsertFreehandPoint. Each finished edit made with a
 * field set selected runs SerializeNow, then saveRedoOrUndoStep, and clears bSaved.
 * ScreenToPhysics and PhysicsToScreen convert between picture pixels and sensor coordinates using
 * dScale and iRotateAngle, which the drawing, preview and scroll buttons all share. DrawPreview
 * renders one stored field set as translucent filled fans at its own fitted scale.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Xml.Serialization;

namespace LaserProtect
{
	public partial class frmMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// 插入扇区数据
		/// </summary>
		/// <param name="r">扇区半径</param>
		private void InsertPie(double r, PointF[] pPoints)
		{
			try
			{
				// Returns early unless both pie edge points exist and the start and end indices
				// differ. Otherwise every index of the sector, from iNoStart to iNoEnd, gets a
				// point on a circle of radius r pixels around the center.
				if(pPieStart.IsEmpty || pPieEnd.IsEmpty || Math.Abs(iNoEnd-iNoStart)<1) return;
				PointF p =new PointF();
				double a = 0;
				if (iNoStart < iNoEnd)
				{
					for (int i = iNoStart; i <= iNoEnd; i++)
					{
						// Index 0 lies at -45 degrees. If the resolution were 0.5, index 90 would
						// give 0 degrees and, with iRotateAngle 0, the point (iCenterX + r,
						// iCenterY). The four cases turn that direction to follow the view, and
						// screen Y is subtracted because pixel rows grow downward. Any other
						// iRotateAngle leaves p holding its previous value.
						a = i * Program.dProAngRes - 45;
						switch (iRotateAngle)
						{
							case 0:			// 上
								p.X = (float)(r * Math.Cos(a * Math.PI / 180)) + iCenterX;
								p.Y = iCenterY - (float)(r * Math.Sin(a * Math.PI / 180));
								break;
							case -90:		// 左
								p.X = iCenterX - (float)(r * Math.Sin(a * Math.PI / 180));
								p.Y = iCenterY - (float)(r * Math.Cos(a * Math.PI / 180));
								break;
							case 90:		// 右
								p.X = iCenterX + (float)(r * Math.Sin(a * Math.PI / 180));
								p.Y = iCenterY + (float)(r * Math.Cos(a * Math.PI / 180));
								break;
							case 180:		// 下
								p.X = -(float)(r * Math.Cos(a * Math.PI / 180)) + iCenterX;
								p.Y = iCenterY + (float)(r * Math.Sin(a * Math.PI / 180));
								break;
						}
						pPoints[i] = p;
					}
				}
				else
				{
					// A start above the end means the sector crosses the end of the array. It is
					// filled as two runs, 0..iNoEnd here and iNoStart up to Program.iPointCount-1
					// below, both with the same polar formula.
					for (int i = 0; i <= iNoEnd; i++)
					{
						a = i * Program.dProAngRes - 45;
						switch (iRotateAngle)
						{
							case 0:   // 上
								p.X = (float)(r * Math.Cos(a * Math.PI / 180)) + iCenterX;
								p.Y = iCenterY - (float)(r * Math.Sin(a * Math.PI / 180));
								break;
							case -90:     // 左
								p.X = iCenterX - (float)(r * Math.Sin(a * Math.PI / 180));
								p.Y = iCenterY - (float)(r * Math.Cos(a * Math.PI / 180));
								break;
							case 90:    //右
								p.X = iCenterX + (float)(r * Math.Sin(a * Math.PI / 180));
								p.Y = iCenterY + (float)(r * Math.Cos(a * Math.PI / 180));
								break;
							case 180:    //下
								p.X = -(float)(r * Math.Cos(a * Math.PI / 180)) + iCenterX;
								p.Y = iCenterY + (float)(r * Math.Sin(a * Math.PI / 180));
								break;
						}
						pPoints[i] = p;
					}
					for (int i = iNoStart; i < Program.iPointCount; i++)
					{
						a = i * Program.dProAngRes - 45;
						switch (iRotateAngle)
						{
							case 0:			// 上
								p.X = (float)(r * Math.Cos(a * Math.PI / 180)) + iCenterX;
								p.Y = iCenterY - (float)(r * Math.Sin(a * Math.PI / 180));
								break;
							case -90:		// 左
								p.X = iCenterX - (float)(r * Math.Sin(a * Math.PI / 180));
								p.Y = iCenterY - (float)(r * Math.Cos(a * Math.PI / 180));
								break;
							case 90:		// 右
								p.X = iCenterX + (float)(r * Math.Sin(a * Math.PI / 180));
								p.Y = iCenterY + (float)(r * Math.Cos(a * Math.PI / 180));
								break;
							case 180:		// 下
								p.X = -(float)(r * Math.Cos(a * Math.PI / 180)) + iCenterX;
								p.Y = iCenterY + (float)(r * Math.Sin(a * Math.PI / 180));
								break;
						}
						pPoints[i] = p;
					}
				}

				// 检查是否有选择的域，没有选择域不画线
				if (iCurrentFieldSet != -1)
				{
					// 有选择的域
					bPointsEdited = true;
					// The points are written into pPoints either way, but the edit is only marked,
					// serialized and pushed to the undo history when a field set is selected.
					SerializeNow();
					saveRedoOrUndoStep();
					bSaved = false;
				}
			}
			catch (Exception)
			{
				MessageBox.Show("插入扇区数据错误！");
			}
		}
		/// <summary>
		/// 插入自由绘制数据
		/// </summary>
		/// <param name="p">当前点</param>
		private void InsertFreehandPoint(PointF p, PointF[] ps)
		{
			try
			{
				// The slot comes from the angle of pEnd, not of p; p only has to be non-empty.
				// Indices from Program.iPointCount up to 315/Program.dProAngRes clamp to the last
				// slot, and anything past that snaps to slot 0.
				dAngel = getAngel(pEnd.X,pEnd.Y);
				int ii = getAngleID(dAngel);
				if (ii >= Program.iPointCount && ii <= (315 / Program.dProAngRes)) ii = Program.iPointCount - 1;
				if (ii > (315 / Program.dProAngRes)) ii = 0;
				if (!(p.IsEmpty || pStart.IsEmpty))
				{
					// pEnd is stored in its own slot first, and then InsertLine is given the
					// segment from pStart to pEnd together with the same array.
					ps[ii] = pEnd;
					InsertLine(pStart, pEnd, ps);
				}
			}
			catch (Exception)
			{
				MessageBox.Show("插入自由画笔数据错误！");
			}
		}
		private void tsbProtectField_Click(object sender, System.EventArgs e)
		{
			// The selection is cleared before the field changes, and InitTools plus Invalidate
			// refresh the tools and the canvas for the new field.
			alSelected.Clear();
			iFieldSelected = (int)CurFieldType.ProtectField;
			InitTools();
			picMain.Invalidate();
		}

		private void tsbAlarmField_Click(object sender, System.EventArgs e)
		{
			// Sets field 1 by literal value; this is the same value tsbChange_Click toggles to
			// from 0 in operate modes 0 and 1.
			iFieldSelected = 1;
			alSelected.Clear();
			InitTools();
			picMain.Invalidate();

		}

		private void picMain_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// With the choose tool, a left release either ends a point drag or closes the
			// rubber-band box.
			if (e.Button == MouseButtons.Left && iToolType == (int)ToolTypeName.ChooseTool)
			{
				// 取消选择框
				if (bMovePoint == true)
				{

					// Ending a drag rearms bFirstMove for the next drag and sets iRight and iLeft
					// to -1 and Program.iPointCount, values outside any valid index. The moved
					// points are then saved as one undo step.
					bFirstMove = true;
					iRight = -1;
					iLeft = Program.iPointCount;
					bPointsEdited = true;
					SerializeNow();
					saveRedoOrUndoStep();
					bSaved = false;
					bMovePoint = false;
				}
				else
				{
					// 检查方向
					recSelected.Width = Math.Abs(e.X - pSelRectLeft.X);
					recSelected.Height = Math.Abs(e.Y - pSelRectLeft.Y);
					// Width and height are absolute distances from the press point pSelRectLeft,
					// and dragging left or up moves the origin to the release point. For example,
					// pressing at (100,80) and releasing at (60,120) gives X 60, width 40 and
					// height 40, and leaves Y as it was set before.
					if (e.X < pSelRectLeft.X) recSelected.X = e.X;
					if (e.Y < pSelRectLeft.Y) recSelected.Y = e.Y;
					// Points inside the box are looked up only in the array of the field being
					// edited; any other iFieldSelected value selects nothing.
					if (iFieldSelected == (int)CurFieldType.ProtectField)
					{
						GetSelectedPoints(pProtectField);
					}
					else if (iFieldSelected == (int)CurFieldType.AlarmField)
					{
						GetSelectedPoints(pAlarmField);
					}
					else if (iFieldSelected == (int)CurFieldType.ProtectField_3)
					{
						GetSelectedPoints(pProtectZone3);
					}
				}
				// The box is cleared on every choose-tool release, so the next paint draws no
				// rubber band.
				recSelected = default(System.Drawing.RectangleF);
				picMain.Invalidate();

			}
			// Tool type 5 keeps only a drag start point, and that point is cleared on release.
			if (e.Button == MouseButtons.Left && iToolType == 5)
			{
				pMoveStart = PointF.Empty;
			}
			if (e.Button == MouseButtons.Left && iToolType == (int)ToolTypeName.PieChartTool)
			{
				// SetPieEnd runs first as the argument, and its result becomes the sector radius
				// for InsertPie. The else branch sends every field other than alarm and protect,
				// including ProtectField_3, to pProtectZone3.
				if (!pPieStart.IsEmpty)
				{
					if (iFieldSelected == (int)CurFieldType.AlarmField)
					{
						InsertPie(SetPieEnd(e.Location, pAlarmField), pAlarmField);
					}
					else if (iFieldSelected == (int)CurFieldType.ProtectField)
					{
						InsertPie(SetPieEnd(e.Location, pProtectField), pProtectField);
					}
					else
					{
						InsertPie(SetPieEnd(e.Location, pProtectZone3), pProtectZone3);
					}

					// The pie state is reset after insertion so the next press starts a new
					// sector, and DrawTmpArc stops drawing because it returns when pPieStart is
					// empty.
					iNoStart = 0;
					iNoEnd = 0;
					pPieStart = default(System.Drawing.PointF);
					pPieEnd = default(System.Drawing.PointF);
					picMain.Invalidate();
				}
			}
			if (e.Button == MouseButtons.Left && iToolType == (int)ToolTypeName.FreehandTool)
			{
				// Clearing pStart and pEnd ends the stroke. The whole stroke is saved here as a
				// single undo step, since InsertFreehandPoint saves nothing itself.
				pStart = default(System.Drawing.PointF);
				pEnd = default(System.Drawing.PointF);
				if (iCurrentFieldSet != -1)
				{
					bPointsEdited = true;
					SerializeNow();
					saveRedoOrUndoStep();
					bSaved = false;
					picMain.Invalidate();
				}
			}
		}

		// 绘制临时圆弧
		private void DrawTmpArc(System.Drawing.Graphics g, int r)
		{
			try
			{
				// Draws gray guides while a pie is being dragged: rays from the center to the
				// start and to the end, then the sector outline of radius r once both ends exist.
				if(pPieStart.IsEmpty)
					return;
				// 绘制起始角度
				if(!pPieStart.IsEmpty)
					g.DrawLine(Pens.Gray,new PointF(iCenterX,iCenterY),pPieStart);
				// 绘制结束角度
				if(!pPieEnd.IsEmpty)
					g.DrawLine(Pens.Gray,new PointF(iCenterX,iCenterY),pPieEnd);
				// 绘制圆弧,Pies包括先前点,所以先画圆弧,半径为r
				if(!pPieStart.IsEmpty && !pPieEnd.IsEmpty)
				{
					// DrawPie measures degrees clockwise from the +X axis, while index i sits at
					// i*res-45 degrees counterclockwise on screen, so index i maps to 45 - i*res
					// plus iRotateAngle. The single pie therefore starts at iNoEnd's direction and
					// sweeps (iNoEnd-iNoStart)*res clockwise to iNoStart's direction.
					RectangleF newrect = new RectangleF(iCenterX - r, iCenterY - r, 2 * r, 2 * r);
					if(iNoStart>iNoEnd)
					{
						// A wrapped sector is drawn as two pies. The pie from 45 sweeping back by
						// iNoEnd*res covers indices 0..iNoEnd. The pie from 135, the direction of
						// index angle 270, sweeps (Program.iPointCount-iNoStart-1)*res toward
						// iNoStart.
						g.DrawPie(Pens.Gray, newrect,(float)(iRotateAngle+(135)),(float)((Program.iPointCount-iNoStart-1)*Program.dProAngRes));
						g.DrawPie(Pens.Gray, newrect,(float)(iRotateAngle+(45)),(float)(-(iNoEnd)*Program.dProAngRes));
					}
					else
						g.DrawPie(Pens.Gray, newrect, (float)(iRotateAngle + (45) - (iNoEnd) * Program.dProAngRes), (float)((iNoEnd - iNoStart) * Program.dProAngRes));
				}
			}
			catch (Exception)
			{
				MessageBox.Show("绘制临时弧错误！");
			}
		}

		private PointF GetIntersectPoint(PointF p1, PointF p2, PointF p3, PointF p4)
		{
			try
			{

				// Returns the crossing of the infinite lines through p1-p2 and p3-p4, solving the
				// two line equations for X and Y separately; an empty p3 or p4 yields
				// PointF.Empty. Example: p1 (0,0), p2 (2,2), p3 (0,2), p4 (2,0) give X = 8/8 = 1
				// and Y = -8/-8 = 1.
				if(p3.IsEmpty || p4.IsEmpty)
					return PointF.Empty;
				PointF p = new PointF();
				// 求取交点
				double dAngle1 = (p2.Y-p1.Y)*(p4.X-p3.X)-(p4.Y-p3.Y)*(p2.X-p1.X);
				double dAngle2 = (p3.Y-p1.Y)*(p2.X-p1.X)*(p4.X-p3.X)+(p2.Y-p1.Y)*(p4.X-p3.X)*p1.X-(p4.Y-p3.Y)*(p2.X-p1.X)*p3.X;
				p.X = (float)(dAngle2/dAngle1);
				dAngle1 = (p2.X-p1.X)*(p4.Y-p3.Y)-(p4.X-p3.X)*(p2.Y-p1.Y);
				dAngle2 = (p3.X-p1.X)*(p2.Y-p1.Y)*(p4.Y-p3.Y)+p1.Y*(p2.X-p1.X)*(p4.Y-p3.Y)-p3.Y*(p4.X-p3.X)*(p2.Y-p1.Y);
				p.Y = (float)(dAngle2/dAngle1);
				// Parallel or nearly parallel lines give a zero or tiny denominator. Double
				// division then yields huge values or infinity, which the ±200000 bound turns into
				// PointF.Empty.
				if(p.X>200000 || p.X<-200000 || p.Y > 200000 || p.Y<-200000)
					p = PointF.Empty;
				return p;
			}
			catch (Exception)
			{
				MessageBox.Show("直线段交点计算错误！");
				return Point.Empty;
			}
		}

		private PointF GetPreviousPoint(int iNo, PointF[] pts)
		{
			try
			{
				PointF p = new PointF();
				// Walks down from iNo itself to 0 and returns the first non-empty point, or an
				// empty point when none exists; an iNo beyond the array lands in the catch.
				for(int ii = iNo;ii >= 0;ii--)
				{
					if(!pts[ii].IsEmpty)
					{
						p = pts[ii];
						break;
					}
				}
				return p;
			}
			catch (Exception)
			{
				MessageBox.Show("寻找前一个像素点错误！");
				return Point.Empty;
			}
		}

		private PointF GetNextPoint(int iNo, PointF[] pts)
		{
			try
			{
				PointF p = new PointF();
				// Walks up from iNo to Program.iPointCount-1 and gives the same empty-point result
				// when nothing is found.
				for(int ii = iNo; ii < Program.iPointCount; ii++)
				{
					if(!pts[ii].IsEmpty)
					{
						p = pts[ii];
						break;
					}
				}
				return p;
			}
			catch (Exception)
			{
				MessageBox.Show("寻找前一个像素点错误！");
				return Point.Empty;
			}
		}

		// 图片坐标转换成激光雷达坐标
		public PointF ScreenToPhysics(PointF p)
		{
			try
			{
				// A pixel with X or Y equal to 0 is treated like an empty point and returns
				// PointF.Empty. Callers that probe positions therefore use non-zero coordinates;
				// the scroll buttons use X = 10.
				if(p.IsEmpty || p.X == 0 || p.Y == 0)
					return PointF.Empty;
				PointF pfNew = new PointF();
				// Pixel offsets from the center are multiplied by dScale/100, with Y flipped to
				// point up. With dScale 200 and center (300,200), pixel (350,150) maps to
				// (100,100). The rotation cases swap and negate the axes, and an unmatched
				// iRotateAngle returns (0,0).
				switch(iRotateAngle)
				{
					case 0://上
						pfNew.X = (float)((p.X-iCenterX) * dScale / 100);
						pfNew.Y = (float)((iCenterY-p.Y) * dScale / 100);
						break;
					case -90://左
						pfNew.Y = -(float)((p.X-iCenterX) * dScale / 100);
						pfNew.X = (float)((iCenterY-p.Y) * dScale / 100);
						break;
					case 90://右
						pfNew.Y = (float)((p.X-iCenterX) * dScale / 100);
						pfNew.X = -(float)((iCenterY-p.Y) * dScale / 100);
						break;
					case 180://下
						pfNew.X = -(float)((p.X-iCenterX) * dScale / 100);
						pfNew.Y = -(float)((iCenterY-p.Y) * dScale / 100);
						break;
				}
				return pfNew;
			}
			catch (Exception)
			{
				MessageBox.Show("像素点转换物理位置错误！");
				return Point.Empty;
			}
		}

		// 激光雷达坐标转换图片坐标
		public PointF PhysicsToScreen(PointF pf)
		{
			try
			{
				if(pf.IsEmpty)
					return PointF.Empty;
				PointF p = new PointF();
				// Inverts ScreenToPhysics for each of the four rotations by dividing by
				// dScale/100, so (100,100) at dScale 200 and center (300,200) goes back to
				// (350,150) with iRotateAngle 0. Unlike ScreenToPhysics it accepts a point with
				// one zero coordinate; only the all-zero point counts as empty.
				switch(iRotateAngle)
				{
					case 0://上
						p.X = (float)(pf.X*100/dScale+iCenterX);
						p.Y = (float)(iCenterY-pf.Y*100/dScale);
						break;
					case -90://左
						p.Y = (float)(iCenterY-pf.X*100/dScale);
						p.X = (float)(iCenterX-pf.Y*100/dScale);
						break;
					case 90://右
						p.Y = (float)(iCenterY+pf.X*100/dScale);
						p.X = (float)(iCenterX+pf.Y*100/dScale);
						break;
					case 180://下
						p.X = (float)(iCenterX-pf.X*100/dScale);
						p.Y = (float)(iCenterY+pf.Y*100/dScale);
						break;
				}
				return p;
			}
			catch (Exception)
			{
				MessageBox.Show("物理位置转换像素点错误！");
				return Point.Empty;
			}
		}

		private PointF PhysicsToScreen(PointF pf, double dSl, int iCenterx, int iCentery)
		{
			try
			{
				// 激光雷达物理坐标转换成为图象点
				if(pf.IsEmpty)
					return PointF.Empty;
				PointF p = new PointF();
				// Uses only the unrotated mapping, with scale and center supplied by the caller,
				// so DrawPreview can draw at its own fitted scale apart from the main view.
				p.X = (float)(pf.X *100 / dSl + iCenterx);
				p.Y = (float)(iCentery - pf.Y * 100 / dSl);
				return p;
			}
			catch (Exception)
			{
				MessageBox.Show("物理位置转换像素点错误！");
				return Point.Empty;
			}
		}

		/// <summary>
		/// 画预览图象画板
		/// </summary>
		/// <param name="g">图象画板</param>
		private void DrawPreview(Graphics g, double dS, int iCur, int iCtx, int iCty)
		{
			try
			{
				// Fill Polygons here
				FieldSet fs = (FieldSet)ps.alFieldSets[iCur];
				// Fits the scale to the union rectangle of the field set's three zones.
				// PhysicsToScreen places a point value*100/dSnew pixels from the center, so dSnew
				// starts at the value that makes the wider horizontal extent span iCtx -
				// iInfoDevTypeBit pixels. For example, an extent of 5000 with 50 pixels gives
				// dSnew 10000, so x 5000 lands 50 px right of iCtx.
				RectangleF recF = GetMaxRectangle(fs.pfProtectZone1, fs.pfProtectZone2, fs.pfProtectZone3);

				//接近一个屏幕距离的1／２，转换参考
				double fDs = Math.Abs(recF.Left)>Math.Abs(recF.Right)?Math.Abs(recF.Left):Math.Abs(recF.Right);
				double  fDt = recF.Height;

				double dSnew = fDs * 100 / (iCtx - iInfoDevTypeBit);

				// These branches only ever raise dSnew, which shrinks the drawing, so the vertical
				// extent stays within the room chosen for each sign of Top and Bottom.
				if(recF.Bottom <= 0 && recF.Top < 0 )
				{
					// 同时判定空间上界也能包含在圆内
					if(dSnew < Math.Abs(recF.Top) * 100 / 18)
						dSnew= Math.Abs(recF.Top)*100/18;
				}
				else if(recF.Bottom > 0 && recF.Top >= 0)
				{
					// 同时判定空间下界也能包含在圆内
					if(dSnew < Math.Abs(recF.Bottom)/(iCenterY - 5))
						dSnew = Math.Abs(recF.Bottom)/(iCenterY - 5);
				}
				else
				{
					if(dSnew < Math.Abs(recF.Bottom)/(iCenterY - 5))
						dSnew = Math.Abs(recF.Bottom)/(iCenterY - 5);
					if(dSnew < Math.Abs(recF.Top)/18)
						dSnew = Math.Abs(recF.Top)/18;
				}
				ArrayList al1 = new ArrayList();
				ArrayList al2 = new ArrayList();
				ArrayList am1 = new ArrayList();
				ArrayList am2 = new ArrayList();
				ArrayList am3 = new ArrayList();
				ArrayList am4 = new ArrayList();
				al1.Add(new PointF(iCtx,iCty));
				al2.Add(new PointF(iCtx,iCty));
				am1.Add(new PointF(iCtx,iCty));
				am2.Add(new PointF(iCtx,iCty));
				am3.Add(new PointF(iCtx,iCty));
				am4.Add(new PointF(iCtx,iCty));
				// pa, pd and pg remember the last index kept in each zone's first polygon. Every
				// polygon list starts with the center point, so each outline is a fan that closes
				// through the sensor.
				int pa = -1;
				int pd = -1;
				int pg = -1;

				bool bFillPattern1 = false;
				bool bFillPattern2 = false;
				bool bFillPattern3 = false;
				for (int i = 0; i < Program.iPointCount; i++)
				{
					if(!fs.pfProtectZone1[i].IsEmpty)
					{
						if(!bFillPattern1)
						{
							// 判断起始位置是否接近180°,如果是,就判断是在0位置就是在Program.iPointCount-1位置
							// 不是0位置即为Program.iPointCount-1位置
							if(pa == -1 || i-pa < 180/Program.dProAngRes)
							{
								pa = i;
								al1.Add(PhysicsToScreen(fs.pfProtectZone1[i],dSnew,iCtx,iCty));
							}
							else
							{
								bFillPattern1 = true;
								am1.Add(PhysicsToScreen(fs.pfProtectZone1[i],dSnew,iCtx,iCty));
							}
						}
						else
						{
							am1.Add(PhysicsToScreen(fs.pfProtectZone1[i],dSnew,iCtx,iCty));
						}
					}
					if(!fs.pfProtectZone2[i].IsEmpty)
					{
						if(!bFillPattern2)
						{
							// 判断起始位置是否接近180°,如果是,就判断是在0位置就是在Program.iPointCount-1位置
							// 不是0位置即为Program.iPointCount-1位置
							if(pd == -1 || i-pd < 180/Program.dProAngRes)
							{
								pd = i;
								al2.Add(PhysicsToScreen(fs.pfProtectZone2[i],dSnew,iCtx,iCty));
							}
							else
							{
								bFillPattern2 = true;
								am2.Add(PhysicsToScreen(fs.pfProtectZone2[i],dSnew,iCtx,iCty));
							}
						}
						else
						{
							am2.Add(PhysicsToScreen(fs.pfProtectZone2[i],dSnew,iCtx,iCty));
						}
					}
					if(!fs.pfProtectZone3[i].IsEmpty)
					{
						if(!bFillPattern3)
						{
							// 判断起始位置是否接近180°,如果是,就判断是在0位置就是在Program.iPointCount-1位置
							// 不是0位置即为Program.iPointCount-1位置
							if(pg == -1 || i-pg < 180/Program.dProAngRes)
							{
								pg = i;
								// Zone 3 puts its first run in am4 and its second in am3, the
								// reverse of the other zones.
								am4.Add(PhysicsToScreen(fs.pfProtectZone3[i],dSnew,iCtx,iCty));
							}
							else
							{
								bFillPattern3 = true;
								am3.Add(PhysicsToScreen(fs.pfProtectZone3[i],dSnew,iCtx,iCty));
							}
						}
						else
						{
							am3.Add(PhysicsToScreen(fs.pfProtectZone3[i],dSnew,iCtx,iCty));
						}
					}
				}
				int i1 = al1.Count;
				int i2 = al2.Count;
				int i3 = am1.Count; 
				int i4 = am4.Count;
				int i6 = am2.Count;
				int i7 = am3.Count;
				// The arrays pair crosswise with the lists (ps4 from am2, ps6 from am3, ps7 from
				// am4), and the counts i1..i7 follow that pairing.
				PointF[] ps1 = new PointF[i1];
				PointF[] ps2 = new PointF[i2];
				PointF[] ps3 = new PointF[i3];
				PointF[] ps4 = new PointF[i6];
				PointF[] ps6 = new PointF[i7];
				PointF[] ps7 = new PointF[i4];
				for (int i = 0; i < i1; i++)
				{
					ps1[i] = (PointF)al1[i];
				}
				for (int i = 0; i < i6; i++)
				{
					ps4[i] = (PointF)am2[i];
				}
				for (int i = 0; i < i2; i++)
				{
					ps2[i] = (PointF)al2[i];
				}
				for (int i = 0; i < i3; i++)
				{
					ps3[i] = (PointF)am1[i];
				}
				for (int i = 0; i < i7; i++)
				{
					ps6[i] = (PointF)am3[i];
				}
				for (int i = 0; i < i4; i++)
				{
					ps7[i] = (PointF)am4[i];
				}
				// A polygon is drawn only when it holds more than the center point. Zone 3 is
				// painted first, then zone 2, then zone 1, so zone 1 lies on top. Zone 3 shows
				// only in operate modes 2 and 3, in yellow or dark red, and zone 2 is orange in
				// modes 0 and 2 and dark red otherwise. Alpha 128 keeps the lower layers visible.
				if(i4 > 1)
				{
					// Draw for protect area 3
					if(iOperateMode == 2)
					{
						// Auto pattern
						g.DrawPolygon(Pens.DarkGray,ps7);
						g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
						SolidBrush p1 = new SolidBrush(Color.FromArgb(128,Color.Yellow));
						g.FillPolygon(p1,ps7);
					}
					else if(iOperateMode == 3)
					{
						// Fix pattern
						g.DrawPolygon(Pens.DarkGray,ps7);
						g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
						SolidBrush p1 = new SolidBrush(Color.FromArgb(128,Color.DarkRed));
						g.FillPolygon(p1,ps7);
					}
				}
				if(i7 > 1)
				{
					// Draw for protect area 3
					if(iOperateMode == 2)
					{
						// Auto pattern
						g.DrawPolygon(Pens.DarkGray,ps6);
						g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
						SolidBrush p1 = new SolidBrush(Color.FromArgb(128,Color.Yellow));
						g.FillPolygon(p1,ps6);
					}
					else if(iOperateMode == 3)
					{
						// Fix pattern
						g.DrawPolygon(Pens.DarkGray,ps6);
						g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
						SolidBrush p1 = new SolidBrush(Color.FromArgb(128,Color.DarkRed));
						g.FillPolygon(p1,ps6);
					}
				}
				if(i2 > 1)
				{
					// Draw for protect area 2
					g.DrawPolygon(Pens.DarkGray,ps2);
					g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
					if(iOperateMode == 0 || iOperateMode == 2)
					{
						// Auto pattern
						SolidBrush p1 = new SolidBrush(Color.FromArgb(128,Color.DarkOrange));
						g.FillPolygon(p1,ps2);
					}
					else
					{
						// Fix pattern
						SolidBrush p1 = new SolidBrush(Color.FromArgb(128,Color.DarkRed));
						g.FillPolygon(p1,ps2);
					}
				}
				if(i6 > 1)
				{
					// Draw for protect area 2
					g.DrawPolygon(Pens.DarkGray,ps4);
					g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
					if(iOperateMode == 0 || iOperateMode == 2)
					{
						// Auto pattern
						SolidBrush p1 = new SolidBrush(Color.FromArgb(128,Color.DarkOrange));
						g.FillPolygon(p1,ps4);
					}
					else
					{
						// Fix pattern
						SolidBrush p1 = new SolidBrush(Color.FromArgb(128,Color.DarkRed));
						g.FillPolygon(p1,ps4);
					}
				}
				if(i1 > 1)
				{
					// Draw for protect area 1
					g.DrawPolygon(Pens.DarkGray,ps1);
					g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
					SolidBrush p1 = new SolidBrush(Color.FromArgb(128,Color.DarkRed));
					g.FillPolygon(p1,ps1);
				}
				if(i3 > 1)
				{
					// Draw for protect area 1
					g.DrawPolygon(Pens.DarkGray,ps3);
					g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
					SolidBrush p1 = new SolidBrush(Color.FromArgb(128,Color.DarkRed));
					g.FillPolygon(p1,ps3);
				}
			}
			catch (Exception)
			{
				MessageBox.Show("绘制缩略图错误！");
			}
		}
		private void tsbChange_Click(object sender, System.EventArgs e)
		{
			alSelected.Clear();
			// Modes 0 and 1 toggle between fields 0 and 1, and modes 2 and 3 cycle protect, alarm,
			// ProtectField_3 and back to protect. In any other mode the field stays the same, but
			// the tools and canvas still refresh.
			if(iOperateMode == 0 || iOperateMode == 1)
			{
				// 禁区
				if(iFieldSelected == 0)
				{
					// 报警区
					iFieldSelected = 1;
				}
				else
				{
					// 禁区
					iFieldSelected = 0;
				}
			}
			else if(iOperateMode == 2 || iOperateMode == 3)
			{
				// 禁区
				if(iFieldSelected == (int)CurFieldType.ProtectField)
				{
					// 报警区
					iFieldSelected = (int)CurFieldType.AlarmField;
				}
				else if(iFieldSelected == (int)CurFieldType.AlarmField)
				{
					// 禁区
					iFieldSelected = (int)CurFieldType.ProtectField_3;
				}
				else
				{
					// 特殊安全区
					iFieldSelected = (int)CurFieldType.ProtectField;
				}
			}
			InitTools();
			picMain.Invalidate();
		}

		private void btUp_Click(object sender, System.EventArgs e)
		{
			// Probes the point one grid step below the bottom edge, using X = 10 so
			// ScreenToPhysics does not reject it. If that point is beyond Program.iMaxDistance,
			// the shift Height - pf1.Y moves the range limit exactly onto pixel row Height.
			// Otherwise the view moves up by one grid step.
			PointF p = new Point(10,picMain.Height+ps.iGridWidth);
			PointF pf = ScreenToPhysics(p);
			double iPos = 0;
			// Each rotation tests the physical axis that runs vertically on screen, Y for 0 and
			// 180 and X for -90 and 90, with the sign of the limit chosen for the bottom side.
			if(iRotateAngle == 0)
			{
				if(Math.Abs(pf.Y)>Program.iMaxDistance)
				{
					PointF p1 = new PointF(10,-Program.iMaxDistance);
					PointF pf1 = this.PhysicsToScreen(p1);
					iPos = picMain.Height - pf1.Y;
				}
				else
					iPos = -ps.iGridWidth;
			}
			else if(iRotateAngle == -90)
			{
				if(Math.Abs(pf.X)>Program.iMaxDistance)
				{
					PointF p1 = new PointF(-Program.iMaxDistance,10);
					PointF pf1 = this.PhysicsToScreen(p1);
					iPos = picMain.Height - pf1.Y;
				}
				else
					iPos = -ps.iGridWidth;
			}
			else if(iRotateAngle == 90)
			{
				if(Math.Abs(pf.X)>Program.iMaxDistance)
				{
					PointF p1 = new PointF(Program.iMaxDistance,10);
					PointF pf1 = this.PhysicsToScreen(p1);
					iPos = picMain.Height - pf1.Y;
				}
				else
					iPos = -ps.iGridWidth;
			}
			else
			{
				if(Math.Abs(pf.Y)>Program.iMaxDistance)
				{
					PointF p1 = new PointF(10,Program.iMaxDistance);
					PointF pf1 = this.PhysicsToScreen(p1);
					iPos = picMain.Height - pf1.Y;
				}
				else
					iPos = -ps.iGridWidth;
			}
			// ps.iY0 receives the truncated integer offset, while iCenterY keeps the fractional
			// part.
			ps.iY0 += (int)iPos;
			iCenterY += (float)iPos;
			picMain.Invalidate();
		}

		private void btDown_Click(object sender, System.EventArgs e)
		{
			// Probes one grid step above the top edge. If that point is past Program.iMaxDistance,
			// the shift -pf1.Y puts the range limit on pixel row 0; otherwise the view moves down
			// one grid step.
			PointF p = new Point(10,-ps.iGridWidth);
			PointF pf = ScreenToPhysics(p);
			double iPos = 0;
			if(iRotateAngle == 0)
			{
				if(Math.Abs(pf.Y)>Program.iMaxDistance)
				{
					PointF p1 = new PointF(10,Program.iMaxDistance);
					PointF pf1 = this.PhysicsToScreen(p1);
					iPos = -pf1.Y;
				}
				else
					iPos = ps.iGridWidth;
			}
			else if(iRotateAngle == -90)
			{
				if(Math.Abs(pf.X)>Program.iMaxDistance)
				{
					PointF p1 = new PointF(Program.iMaxDistance,10);
					PointF pf1 = this.PhysicsToScreen(p1);
					iPos = -pf1.Y;
				}
				else
					iPos = ps.iGridWidth;
			}
			else if(iRotateAngle == 90)
			{
				if(Math.Abs(pf.X)>Program.iMaxDistance)
				{
					PointF p1 = new PointF(-Program.iMaxDistance,10);
					PointF pf1 = this.PhysicsToScreen(p1);
					iPos = -pf1.Y;
				}
				else
					iPos = ps.iGridWidth;
			}
			else
			{
				if(Math.Abs(pf.Y)>Program.iMaxDistance)
				{
					PointF p1 = new PointF(10,-Program.iMaxDistance);
					iPos = -this.PhysicsToScreen(p1).Y;
				}
				else
					iPos = ps.iGridWidth;
			}
			ps.iY0 += (int)iPos;
			// iCenterY is moved by the truncated offset, the same value given to ps.iY0.
			iCenterY += (int)iPos;
			picMain.Invalidate();
		}
	}
}
