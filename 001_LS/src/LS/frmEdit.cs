/*
 * Edits the boundary points of one field in a dialog over the main form. It keeps a
 * physical-coordinate array and a screen-coordinate array, both indexed by angular slot, in step
 * with a list view. The constructor takes the caller's arrays and the parent's device, mode and
 * field settings, and Load lists every non-empty slot and keeps copies of both arrays as the undo
 * baseline. Points are typed in Cartesian or polar boxes on two tabs; Save checks the range, snaps
 * the point to a slot, writes both arrays and the row, then pushes an EditStep snapshot onto
 * alEdit, which undo and redo walk through iCurstep. The flags bEdit and bSaved, set by key
 * presses and step buttons and cleared by selection and Save, decide whether a tab switch converts
 * the entry and whether Save does anything.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LS.Properties;

namespace LS
{
	public partial class frmEdit : global::System.Windows.Forms.Form
	{
		/// <summary>
		/// Arrays are reference types, so assigning ptP and ptS makes this form write into the
		/// arrays the caller passed, and the arrays built by the field initializers are dropped.
		/// Device type, operate mode and selected field are read once here, so later changes on the
		/// parent do not reach this form.
		/// </summary>
		public frmEdit(ref PointF[] ptP, ref PointF[] ptS, frmMain main)
		{
			this.InitializeComponent();
			this.frmParent = main;
			this.ptPhysics = ptP;
			this.ptScreen = ptS;
			this.iDeviceType = frmParent.iDeviceType;
			this.iOperateMode = frmParent.iOperateMode;
			this.iFieldSelected = frmParent.iFieldSelected;
		}

		private void btExit_Click(object sender, EventArgs e)
		{
			// Assigns a new array to ptPhysics and fills only the slots that have a row, taking
			// the slot from column 0 and X and Y from columns 1 and 2; every slot without a row
			// stays PointF.Empty.
			ptPhysics = new PointF[Program.iPointCount];
			for (int i = 0; i < lvPoints.Items.Count; i++)
			{
				ListViewItem listViewItem = lvPoints.Items[i];
				int index = Convert.ToInt32(listViewItem.SubItems[0].Text);
				double x = Convert.ToDouble(listViewItem.SubItems[1].Text);
				double y = Convert.ToDouble(listViewItem.SubItems[2].Text);
				ptPhysics[index].X = (float)x;
				ptPhysics[index].Y = (float)y;
			}
			Close();
		}

		private void frmEdit_Load(object sender, EventArgs e)
		{
			lvPoints.Items.Clear();
			for (int i = 0; i < Program.iPointCount; i++)
			{
				// A slot equal to PointF.Empty, the point (0, 0), counts as unused and gets no
				// row.
				if (this.ptPhysics[i] != PointF.Empty)
				{
					// These copies are the baseline that undo restores once iCurstep drops below
					// 0.
					ptpOrigin[i] = ptPhysics[i];
					ptsOrigin[i] = ptScreen[i];
					ListViewItem listViewItem = new ListViewItem(i.ToString());
					listViewItem.SubItems.Add(Math.Round(ptPhysics[i].X, 2).ToString("F2"));
					listViewItem.SubItems.Add(Math.Round(ptPhysics[i].Y, 2).ToString("F2"));
					// The radius column is the distance of the physical point from the origin, so
					// (3, 4) shows 5.00.
					float distance = (float)Math.Sqrt(Math.Pow(ptPhysics[i].X, 2.0) + Math.Pow(ptPhysics[i].Y, 2.0));
					listViewItem.SubItems.Add(Math.Round(distance, 2).ToString("F2"));
					// The angle column comes from the slot index alone, -45 plus index times the
					// resolution; with a resolution of 0.5, slot 90 shows 0.00 and slot 0 shows
					// -45.00.
					listViewItem.SubItems.Add(Math.Round(-45.0 + (double)i * Program.dAngleResolution, 2).ToString("F2"));
					// Tag carries the screen point, so a selection can hand it to the parent
					// without converting again.
					listViewItem.Tag = ptScreen[i];
					lvPoints.Items.Add(listViewItem);
				}
			}
			// The sorter stays installed on the list, so the plain Sort calls in Save, delete and
			// undo reuse it.
			lvPoints.ListViewItemSorter = new ListViewItemComparer(0);
			lvPoints.Sort();
			txtX.Text = "0";
			txtY.Text = "0";
			txtAgl.Text = "0";
			txtR.Text = "0";
			Cursor = Cursors.Arrow;
		}

		private void lvPoints_SelectedIndexChanged(object sender, EventArgs e)
		{
			lvPoints.Cursor = Cursors.Arrow;
			// Any change of selection drops pending entry state: bSaved true makes Save return at
			// once until a key press or step button clears it, and bEdit false stops the next tab
			// switch from converting.
			bSaved = true;
			bEdit = false;
			if (lvPoints.SelectedItems.Count == 1)
			{
				tsbDelete.Enabled = true;
				tsbDelete.Image = Resources.删除;
				// All four boxes are loaded from the selected row, so Save starts from the row's
				// stored values.
				ListViewItem listViewItem = lvPoints.SelectedItems[0];
				txtX.Text = listViewItem.SubItems[1].Text;
				txtY.Text = listViewItem.SubItems[2].Text;
				txtR.Text = listViewItem.SubItems[3].Text;
				txtAgl.Text = listViewItem.SubItems[4].Text;
				frmMain.Selectedpoint selectedpoint = default(frmMain.Selectedpoint);
				// The parent's selection list is rebuilt from scratch, one entry per selected row,
				// holding its screen point and slot id.
				frmParent.alSelected.Clear();
				for (int i = 0; i < lvPoints.SelectedItems.Count; i++)
				{
					selectedpoint.p = (PointF)lvPoints.SelectedItems[i].Tag;
					int id = 0;
					// A row whose text is not an integer stops the loop with a message; entries
					// already added stay in alSelected and the picture is not redrawn.
					if (int.TryParse(lvPoints.SelectedItems[i].Text, out id))
					{
						selectedpoint.id = id;
						frmParent.alSelected.Add(selectedpoint);
					}
					else
					{
						MessageBox.Show("选中列表项错误！");
						return;
					}
				}
				frmParent.picMain.Invalidate();
				return;
			}
			// With no single selection the delete button is turned off, so tsbDelete_Click always
			// finds a selected row.
			tsbDelete.Enabled = false;
			tsbDelete.Image = Resources.删除禁;
		}

		private void btAddX_Click(object sender, EventArgs e)
		{
			try
			{
				// Marks the entry as edited, so a tab switch converts it and Save runs.
				bEdit = true;
				bSaved = false;
				// Convert throws on text that does not parse; the catch reports it and nothing is
				// written back.
				double x = Convert.ToDouble(txtX.Text);
				double y = Convert.ToDouble(txtY.Text);
				x += 1.0;
				txtX.Text = x.ToString("F2");
				double radius = Math.Sqrt(Math.Pow(x, 2.0) + Math.Pow(y, 2.0));
				// The angle shown is the slot angle from GetId, not the exact polar angle; with a
				// resolution of 0.5, the point (3, 1) at about 18.43 degrees rounds to slot 127
				// and shows 18.50.
				double angle = (double)GetId(new PointF((float)x, (float)y)) * Program.dAngleResolution - 45.0;
				txtR.Text = Math.Round(radius, 2).ToString("F2");
				txtAgl.Text = Math.Round(angle, 2).ToString("F2");
			}
			catch (Exception)
			{
				MessageBox.Show("坐标值输入错误！");
			}
		}

		private void btSubX_Click(object sender, EventArgs e)
		{
			try
			{
				bEdit = true;
				bSaved = false;
				double x = Convert.ToDouble(txtX.Text);
				double y = Convert.ToDouble(txtY.Text);
				// Same steps as btAddX_Click with X lowered by 1; a negative X is kept, and GetId
				// folds the resulting angle into its -45 to 315 range.
				x -= 1.0;
				txtX.Text = x.ToString("F2");
				double radius = Math.Sqrt(Math.Pow(x, 2.0) + Math.Pow(y, 2.0));
				double angle = (double)GetId(new PointF((float)x, (float)y)) * Program.dAngleResolution - 45.0;
				txtR.Text = Math.Round(radius, 2).ToString("F2");
				txtAgl.Text = Math.Round(angle, 2).ToString("F2");
			}
			catch (Exception)
			{
				MessageBox.Show("坐标值输入错误！");
			}
		}

		private void btAddY_Click(object sender, EventArgs e)
		{
			try
			{
				bEdit = true;
				bSaved = false;
				double x = Convert.ToDouble(txtX.Text);
				double y = Convert.ToDouble(txtY.Text);
				// Y is raised by 1, and radius and slot angle are recomputed as in btAddX_Click.
				y += 1.0;
				txtY.Text = y.ToString("F2");
				double radius = Math.Sqrt(Math.Pow(x, 2.0) + Math.Pow(y, 2.0));
				double angle = (double)GetId(new PointF((float)x, (float)y)) * Program.dAngleResolution - 45.0;
				txtR.Text = Math.Round(radius, 2).ToString("F2");
				txtAgl.Text = Math.Round(angle, 2).ToString("F2");
			}
			catch (Exception)
			{
				MessageBox.Show("坐标值输入错误！");
			}
		}

		private void btSubY_Click(object sender, EventArgs e)
		{
			try
			{
				bEdit = true;
				bSaved = false;
				double x = Convert.ToDouble(txtX.Text);
				double y = Convert.ToDouble(txtY.Text);
				// Y is lowered by 1, and radius and slot angle are recomputed as in btAddX_Click.
				y -= 1.0;
				txtY.Text = y.ToString("F2");
				double radius = Math.Sqrt(Math.Pow(x, 2.0) + Math.Pow(y, 2.0));
				double angle = (double)GetId(new PointF((float)x, (float)y)) * Program.dAngleResolution - 45.0;
				txtR.Text = Math.Round(radius, 2).ToString("F2");
				txtAgl.Text = Math.Round(angle, 2).ToString("F2");
			}
			catch (Exception)
			{
				MessageBox.Show("坐标值输入错误！");
			}
		}

		/// <summary>
		/// Maps a physical point to its angular slot, the nearest multiple of dAngleResolution
		/// counted from -45 degrees.
		/// </summary>
		private int GetId(PointF p)
		{
			int result;
			try
			{
				int id = 0;
				// Atan2 yields -180 to 180 degrees, measured from the positive X axis toward
				// positive Y.
				double angle = 180.0 * Math.Atan2((double)p.Y, (double)p.X) / 3.141592653589793;
				// These two steps bring the angle into [-45, 315): negatives move up by 360, then
				// anything from 315 up moves back down by 360, so (10, -10) at -45 degrees becomes
				// 315, then -45 again, which is slot 0.
				if (angle < 0.0)
				{
					angle += 360.0;
				}
				if (angle >= 315.0)
				{
					angle -= 360.0;
				}
				// Truncation gives the slot below, and the next test rounds up when the remainder
				// is more than half a step; with a resolution of 0.5 and 10.3 degrees, 55.3 / 0.5
				// = 110.6 truncates to 110, the remainder 0.3 exceeds 0.25, and the result is 111.
				id = (int)((angle + 45.0) / Program.dAngleResolution);
				if (angle + 45.0 - (double)id * Program.dAngleResolution > Program.dAngleResolution / 2.0)
				{
					id++;
				}
				// A rounded index of a full turn or more wraps to slot 0. The result is not
				// checked against iPointCount here; Save clamps it before it indexes the arrays.
				if ((double)id >= 360.0 / Program.dAngleResolution)
				{
					id = 0;
				}
				result = id;
			}
			catch (Exception)
			{
				// On any exception the point is reported and treated as slot 0.
				MessageBox.Show("坐标点角度计算错误！");
				result = 0;
			}
			return result;
		}

		private void btCancel_Click(object sender, EventArgs e)
		{
			// Restores the boxes from the selected row, dropping unsaved entry; with nothing
			// selected they keep their text. This button is the form's CancelButton with
			// DialogResult Cancel, so Escape triggers it, and on a form shown with ShowDialog the
			// click also closes the form.
			if (this.lvPoints.SelectedItems.Count == 1)
			{
				ListViewItem listViewItem = lvPoints.SelectedItems[0];
				txtX.Text = listViewItem.SubItems[1].Text;
				txtY.Text = listViewItem.SubItems[2].Text;
				txtR.Text = listViewItem.SubItems[3].Text;
				txtAgl.Text = listViewItem.SubItems[4].Text;
			}
		}

		private void btSave_Click(object sender, EventArgs e)
		{
			// Save runs only after an edit has cleared bSaved; selection changes and a finished
			// save set it back to true.
			if (bSaved)
			{
				return;
			}
			ListViewItem listViewItem;
			int id = 0;
			PointF screenPoint = default(PointF);
			// One selected row means that point is changed or moved; otherwise a new point is
			// added, replacing any row already on the same slot.
			if (this.lvPoints.SelectedItems.Count == 1)
			{
				frmParent.alSelected.Clear();
				// oldId later receives the row's slot before the edit, so that slot can be emptied
				// when the point moves to another one.
				double oldId = 0.0;
				int index;
				// Tab 0 reads the Cartesian boxes and tab 1 the polar boxes; both paths fill id
				// and rewrite the boxes with the snapped values.
				if (tabControl1.SelectedIndex == 0)
				{
					double x = 0.0;
					if (!double.TryParse(txtX.Text, out x))
					{
						MessageBox.Show("X坐标输入错误，请重新输入！");
						txtX.Focus();
						return;
					}
					double y = 0.0;
					if (!double.TryParse(txtY.Text, out y))
					{
						MessageBox.Show("Y坐标输入错误，请重新输入！");
						txtY.Focus();
						return;
					}
					// The origin is taken as no input and returns without a message.
					if (x == 0.0 && y == 0.0)
					{
						return;
					}
					double radius = Math.Sqrt(Math.Pow(x, 2.0) + Math.Pow(y, 2.0));
					// The upper bound on the radius depends on device type 170 versus any other,
					// the selected field and the operate mode, and is either
					// Program.dLaserZone1Distance or a fixed 300, 600, 2000 or 3000; combinations
					// not listed have no upper bound.
					if (iDeviceType == 170)
					{
						if (iFieldSelected == 0)
						{
							if (radius > Program.dLaserZone1Distance)
							{
								MessageBox.Show("坐标输入超出范围请重新输入");
								return;
							}
						}
						else if (iFieldSelected == 1)
						{
							if (iOperateMode == 0 || iOperateMode == 2)
							{
								if (radius > 2000.0)
								{
									MessageBox.Show("坐标输入超出范围请重新输入");
									return;
								}
							}
							else if (radius > Program.dLaserZone1Distance)
							{
								MessageBox.Show("坐标输入超出范围请重新输入");
								return;
							}
						}
						else if (this.iOperateMode == 2)
						{
							if (radius > 3000.0)
							{
								MessageBox.Show("坐标输入超出范围请重新输入");
								return;
							}
						}
						else if (iOperateMode == 3 && radius > Program.dLaserZone1Distance)
						{
							MessageBox.Show("坐标输入超出范围请重新输入");
							return;
						}
					}
					else if (iFieldSelected == 0)
					{
						if (radius > 300.0)
						{
							MessageBox.Show("坐标输入超出范围请重新输入");
							return;
						}
					}
					else if (iFieldSelected == 1)
					{
						if (iOperateMode == 0)
						{
							if (radius > 600.0)
							{
								MessageBox.Show("坐标输入超出范围请重新输入");
								return;
							}
						}
						else if (iOperateMode == 1 && radius > 300.0)
						{
							MessageBox.Show("坐标输入超出范围请重新输入");
							return;
						}
					}
					// In the Cartesian path the minimum of 5 is tested after the range limits, on
					// the radius of the typed point.
					if (radius < 5.0)
					{
						MessageBox.Show("边界距离必须大于5CM！");
						return;
					}
					id = GetId(new PointF((float)x, (float)y));
					// Indices past the last table slot lie in the rear sector. Those up to
					// 315/dAngleResolution (270 degrees) are pulled to 225 degrees (3.927 rad) on the
					// last slot. Those beyond it are pulled to -45 degrees (-0.785 rad) on slot 0.
					// The radius is kept in both cases.
					if ((double)id > Program.iPointCount - 1 && (double)id <= 360.0 / Program.dAngleResolution)
					{
						if ((double)id > Program.iPointCount - 1 && (double)id <= 315.0 / Program.dAngleResolution)
						{
							x = radius * Math.Cos(3.9269908169872414);
							y = radius * Math.Sin(3.9269908169872414);
							id = Program.iPointCount - 1;
						}
						else if ((double)id > 315.0 / Program.dAngleResolution && (double)id <= 360.0 / Program.dAngleResolution)
						{
							x = radius * Math.Cos(-0.7853981633974483);
							y = radius * Math.Sin(-0.7853981633974483);
							id = 0;
						}
						// The boxes are rebuilt from the slot angle and the unchanged radius, so
						// they show the clamped point rather than the typed one.
						double angle = (double)id * Program.dAngleResolution - 45.0;
						txtX.Text = Math.Round(radius * Math.Cos(0.017453292519943295 * angle), 2).ToString("F2");
						txtY.Text = Math.Round(radius * Math.Sin(0.017453292519943295 * angle), 2).ToString("F2");
						txtR.Text = Math.Round(radius, 2).ToString("F2");
						txtAgl.Text = Math.Round(angle, 2).ToString("F2");
					}
					else
					{
						// Inside the table the typed X and Y are kept, only rounded to two places,
						// and only the angle box shows the slot angle, so a Cartesian point need
						// not lie exactly on its slot's ray.
						txtX.Text = Math.Round(x, 2).ToString("F2");
						txtY.Text = Math.Round(y, 2).ToString("F2");
						txtR.Text = Math.Round(radius, 2).ToString("F2");
						txtAgl.Text = Math.Round((double)id * Program.dAngleResolution - 45.0, 2).ToString("F2");
					}
				}
				else
				{
					double radius = 0.0;
					if (!double.TryParse(txtR.Text, out radius))
					{
						MessageBox.Show("半径输入错误，请重新输入");
						txtR.Focus();
						return;
					}
					double angle = 0.0;
					if (!double.TryParse(txtAgl.Text, out angle))
					{
						MessageBox.Show("角度输入错误，请重新输入");
						txtAgl.Focus();
						return;
					}
					// A zero radius with a zero angle is taken as no input.
					if (radius == 0.0 && angle == 0.0)
					{
						return;
					}
					// In the polar path the minimum of 5 is tested before the range limits, and
					// device types other than 170 and 58 get no upper bound.
					if (radius < 5.0)
					{
						MessageBox.Show("边界距离必须大于5CM！");
						return;
					}
					if (iDeviceType == 170)
					{
						if (iFieldSelected == 0)
						{
							if (radius > Program.dLaserZone1Distance)
							{
								MessageBox.Show("坐标输入错误，请重新输入!");
								return;
							}
						}
						else if (iFieldSelected == 1)
						{
							if (iOperateMode == 0 || iOperateMode == 2)
							{
								if (radius > 2000.0)
								{
									MessageBox.Show("坐标输入错误，请重新输入!");
									return;
								}
							}
							else if (radius > Program.dLaserZone1Distance)
							{
								MessageBox.Show("坐标输入错误，请重新输入!");
								return;
							}
						}
						else if (iFieldSelected == 2)
						{
							if (iOperateMode == 2)
							{
								if (radius > 3000.0)
								{
									MessageBox.Show("坐标输入错误，请重新输入!");
									return;
								}
							}
							else if (iOperateMode == 3 && radius > Program.dLaserZone1Distance)
							{
								MessageBox.Show("坐标输入错误，请重新输入!");
								return;
							}
						}
					}
					else if (iDeviceType == 58)
					{
						if (iFieldSelected == 0)
						{
							if (radius > 300.0)
							{
								MessageBox.Show("坐标输入错误，请重新输入!");
								return;
							}
						}
						else if (iFieldSelected == 1)
						{
							if (iOperateMode == 0)
							{
								if (radius > 600.0)
								{
									MessageBox.Show("坐标输入错误，请重新输入!");
									return;
								}
							}
							else if (iOperateMode == 1 && radius > 300.0)
							{
								MessageBox.Show("坐标输入错误，请重新输入!");
								return;
							}
						}
					}
					// The angle is scaled to hundredths of a degree and truncated toward zero, so
					// 12.345 becomes 1234 and -0.009 becomes 0; the loop adds or subtracts 36000
					// until the value lies in [0, 36000).
					int angleHundredths = (int)(angle * 100.0);
					bool normalizing = true;
					while (normalizing)
					{
						if (angleHundredths >= 36000)
						{
							angleHundredths -= 36000;
						}
						else if (angleHundredths < 0)
						{
							angleHundredths += 36000;
						}
						else
						{
							normalizing = false;
						}
					}
					// Three bands fold the rear sector: from 315 up moves to the negative side,
					// above 225 through 270 clamps to 225, and above 270 below 315 jumps to -45.
					// So 330 degrees gives -3000, -100 degrees becomes 26000 and then 22500, and
					// 300 degrees gives -4500, which is slot 0.
					if ((double)angleHundredths >= 31500.0)
					{
						angleHundredths -= 36000;
					}
					else if (angleHundredths > 22500 && angleHundredths <= 27000)
					{
						angleHundredths = 22500;
					}
					else if (angleHundredths > 27000 && (double)angleHundredths < 31500.0)
					{
						angleHundredths = -4500;
					}
					// Rounds to the nearest slot like GetId, but in hundredths; with a resolution
					// of 0.5 a step is 50, so -3000 gives 1500 / 50 = slot 30 and an angle of
					// -30.00.
					id = (int)(((double)angleHundredths + 4500.0) / (Program.dAngleResolution * 100.0));
					if ((double)angleHundredths + 4500.0 - (double)id * Program.dAngleResolution * 100.0 > Program.dAngleResolution * 100.0 / 2.0)
					{
						id++;
					}
					// Here only an index exactly equal to a full turn wraps to 0.
					if ((double)id == 360.0 / Program.dAngleResolution)
					{
						id = 0;
					}
					// X and Y are rebuilt from the snapped angle, so a polar entry always lands on
					// its slot's ray.
					angle = (double)id * Program.dAngleResolution - 45.0;
					txtAgl.Text = Math.Round(angle, 2).ToString("F2");
					txtR.Text = Math.Round(radius, 2).ToString("F2");
					txtX.Text = Math.Round(radius * Math.Cos(angle * 3.141592653589793 / 180.0), 2).ToString("F2");
					txtY.Text = Math.Round(radius * Math.Sin(angle * 3.141592653589793 / 180.0), 2).ToString("F2");
				}
				// Both tab paths meet here; the row takes its values from the boxes, which now
				// hold the snapped and rounded figures.
				listViewItem = lvPoints.SelectedItems[0];
				double.TryParse(listViewItem.Text, out oldId);
				listViewItem.SubItems[1].Text = txtX.Text;
				listViewItem.SubItems[2].Text = txtY.Text;
				listViewItem.SubItems[3].Text = txtR.Text;
				double newX = Convert.ToDouble(txtX.Text);
				double newY = Convert.ToDouble(txtY.Text);
				// A slot past the table falls back to 0 before it is used as an array index.
				if (id > Program.iPointCount - 1)
				{
					id = 0;
				}
				listViewItem.SubItems[0].Text = id.ToString();
				listViewItem.SubItems[4].Text = Math.Round((double)id * Program.dAngleResolution - 45.0, 2).ToString("F2");
				// PhysicsToScreen on the parent gives the drawing position; it goes to the row's
				// Tag, to ptScreen and later to ResetSelect.
				screenPoint = frmParent.PhysicsToScreen(new PointF((float)newX, (float)newY));
				listViewItem.Tag = screenPoint;
				// The old slot is emptied before the new one is written, so when the slot is
				// unchanged the point survives; the reverse order would erase it.
				ptScreen[(int)oldId] = PointF.Empty;
				ptScreen[id] = screenPoint;
				this.ptPhysics[(int)oldId] = PointF.Empty;
				this.ptPhysics[id] = new PointF((float)newX, (float)newY);
				// If another row already held the new slot, it is removed, since its array entries
				// were just overwritten; slots are unique, so the loop stops at the first match.
				index = lvPoints.Items.IndexOf(listViewItem);
				for (int i = 0; i < lvPoints.Items.Count; i++)
				{
					if (i != index && lvPoints.Items[i].Text == listViewItem.SubItems[0].Text)
					{
						lvPoints.Items.Remove(lvPoints.Items[i]);
						break;
					}
				}
			}
			else
			{
				bool found;
				if (tabControl1.SelectedIndex == 0)
				{
					double value;
					double value2;
					bool xValid = double.TryParse(txtX.Text, out value);
					bool yValid = double.TryParse(txtY.Text, out value2);
					// Both boxes must parse, or nothing is added.
					if (!xValid || !yValid)
					{
						MessageBox.Show("坐标输入错误请重行输入");
						return;
					}
					double x = value;
					double y = value2;
					if (x == 0.0 && y == 0.0)
					{
						return;
					}
					// The range limits below repeat those of the change path for the Cartesian
					// tab.
					double radius = Math.Sqrt(x * x + y * y);
					if (iDeviceType == 170)
					{
						if (iFieldSelected == 0)
						{
							if (radius > Program.dLaserZone1Distance)
							{
								MessageBox.Show("坐标输入超出范围请重新输入");
								return;
							}
						}
						else if (iFieldSelected == 1)
						{
							if (iOperateMode == 0 || iOperateMode == 2)
							{
								if (radius > 2000.0)
								{
									MessageBox.Show("坐标输入超出范围请重新输入");
									return;
								}
							}
							else if (radius > Program.dLaserZone1Distance)
							{
								MessageBox.Show("坐标输入超出范围请重新输入");
								return;
							}
						}
						else if (iOperateMode == 2)
						{
							if (radius > 3000.0)
							{
								MessageBox.Show("坐标输入超出范围请重新输入");
								return;
							}
						}
						else if (iOperateMode == 3 && radius > Program.dLaserZone1Distance)
						{
							MessageBox.Show("坐标输入超出范围请重新输入");
							return;
						}
					}
					else if (iFieldSelected == 0)
					{
						if (radius > 300.0)
						{
							MessageBox.Show("坐标输入超出范围请重新输入");
							return;
						}
					}
					else if (iFieldSelected == 1)
					{
						if (iOperateMode == 0)
						{
							if (radius > 600.0)
							{
								MessageBox.Show("坐标输入超出范围请重新输入");
								return;
							}
						}
						else if (iOperateMode == 1 && radius > 300.0)
						{
							MessageBox.Show("坐标输入超出范围请重新输入");
							return;
						}
					}
					// Slots past the table are clamped to the last slot or to slot 0 as in the
					// change path, keeping the radius.
					id = GetId(new PointF((float)x, (float)y));
					if ((double)id > Program.iPointCount - 1 && (double)id <= 315.0 / Program.dAngleResolution)
					{
						x = radius * Math.Cos(3.9269908169872414);
						y = radius * Math.Sin(3.9269908169872414);
						id = Program.iPointCount - 1;
					}
					else if ((double)id > 315.0 / Program.dAngleResolution && (double)id <= 360.0 / Program.dAngleResolution)
					{
						x = radius * Math.Cos(-0.7853981633974483);
						y = radius * Math.Sin(-0.7853981633974483);
						id = 0;
					}
					// The clamp keeps the radius, so this test gives the same answer as testing
					// the typed radius.
					if (Math.Sqrt(x * x + y * y) < 5.0)
					{
						MessageBox.Show("距离原点的距离必须大于5CM");
						return;
					}
					// The radius and angle boxes are not rewritten on this path; only X and Y are,
					// with the typed values kept when the slot lies inside the table.
					txtX.Text = Math.Round(x, 2).ToString("F2");
					txtY.Text = Math.Round(y, 2).ToString("F2");
					double angle = (double)id * Program.dAngleResolution - 45.0;
					listViewItem = new ListViewItem();
					listViewItem.Text = id.ToString();
					listViewItem.SubItems.Add(Math.Round(x, 2).ToString("F2"));
					listViewItem.SubItems.Add(Math.Round(y, 2).ToString("F2"));
					listViewItem.SubItems.Add(Math.Round(Math.Sqrt(x * x + y * y), 2).ToString("F2"));
					listViewItem.SubItems.Add(Math.Round(angle, 2).ToString("F2"));
					screenPoint = frmParent.PhysicsToScreen(new PointF((float)x, (float)y));
					listViewItem.Tag = screenPoint;
					// The new point overwrites whatever the slot held in both arrays.
					ptScreen[id] = screenPoint;
					this.ptPhysics[id] = new PointF((float)x, (float)y);
					found = false;
					// A row already on the same slot is removed and the new row is appended;
					// otherwise the row is just appended, and the Sort after the snapshot puts it
					// in place.
					for (int i = 0; i < lvPoints.Items.Count; i++)
					{
						if (listViewItem.Text == lvPoints.Items[i].Text)
						{
							found = true;
							lvPoints.Items.RemoveAt(i);
							lvPoints.Items.Add(listViewItem);
							break;
						}
					}
					if (!found)
					{
						lvPoints.Items.Add(listViewItem);
					}
				}
				else
				{
					double value;
					double value2;
					bool radiusValid = double.TryParse(txtR.Text, out value);
					bool angleValid = double.TryParse(txtAgl.Text, out value2);
					// Both the radius and the angle must parse, or nothing is added.
					if (!angleValid || !radiusValid)
					{
						MessageBox.Show("坐标输入错误，请重新输入");
						return;
					}
					double radius = value;
					double angle = value2;
					if (radius == 0.0 && angle == 0.0)
					{
						return;
					}
					if (radius < 5.0)
					{
						MessageBox.Show("距离原点距离必须大于5CM！");
						return;
					}
					if (iDeviceType == 170)
					{
						if (iFieldSelected == 0)
						{
							if (radius > Program.dLaserZone1Distance)
							{
								MessageBox.Show("坐标输入错误，请重新输入!");
								return;
							}
						}
						else if (iFieldSelected == 1)
						{
							if (iOperateMode == 0 || iOperateMode == 2)
							{
								if (radius > 2000.0)
								{
									MessageBox.Show("坐标输入错误，请重新输入!");
									return;
								}
							}
							else if (radius > Program.dLaserZone1Distance)
							{
								MessageBox.Show("坐标输入错误，请重新输入!");
								return;
							}
						}
						else if (iFieldSelected == 2)
						{
							if (iOperateMode == 2)
							{
								if (radius > 3000.0)
								{
									MessageBox.Show("坐标输入错误，请重新输入!");
									return;
								}
							}
							else if (iOperateMode == 3 && radius > Program.dLaserZone1Distance)
							{
								MessageBox.Show("坐标输入错误，请重新输入!");
								return;
							}
						}
					}
					else if (iDeviceType == 58)
					{
						if (iFieldSelected == 0)
						{
							if (radius > 300.0)
							{
								MessageBox.Show("坐标输入错误，请重新输入!");
								return;
							}
						}
						else if (iFieldSelected == 1)
						{
							if (iOperateMode == 0)
							{
								if (radius > 600.0)
								{
									MessageBox.Show("坐标输入错误，请重新输入!");
									return;
								}
							}
							else if (iOperateMode == 1 && radius > 300.0)
							{
								MessageBox.Show("坐标输入错误，请重新输入!");
								return;
							}
						}
					}
					// Folding and rounding follow the polar change path; here an index of a full
					// turn or more wraps to 0.
					int angleHundredths = (int)(angle * 100.0);
					bool normalizing = true;
					while (normalizing)
					{
						if (angleHundredths >= 36000)
						{
							angleHundredths -= 36000;
						}
						else if (angleHundredths < 0)
						{
							angleHundredths += 36000;
						}
						else
						{
							normalizing = false;
						}
					}
					if ((double)angleHundredths >= 31500.0)
					{
						angleHundredths -= 36000;
					}
					else if (angleHundredths > 22500 && angleHundredths <= 27000)
					{
						angleHundredths = 22500;
					}
					else if (angleHundredths > 27000 && (double)angleHundredths < 31500.0)
					{
						angleHundredths = -4500;
					}
					id = (int)(((double)angleHundredths + 4500.0) / (Program.dAngleResolution * 100.0));
					if (4500.0 + (double)angleHundredths - (double)id * Program.dAngleResolution * 100.0 > Program.dAngleResolution * 100.0 / 2.0)
					{
						id++;
					}
					if ((double)id >= 360.0 / Program.dAngleResolution)
					{
						id = 0;
					}
					angle = (double)id * Program.dAngleResolution - 45.0;
					txtAgl.Text = Math.Round(angle, 2).ToString("F2");
					txtR.Text = Math.Round(radius, 2).ToString("F2");
					// X and Y are rounded to two places before they are stored, so ptPhysics holds
					// the same figures the row shows.
					double x = Math.Round(radius * Math.Cos(angle * 3.141592653589793 / 180.0), 2);
					double y = Math.Round(radius * Math.Sin(angle * 3.141592653589793 / 180.0), 2);
					listViewItem = new ListViewItem();
					listViewItem.Text = id.ToString();
					listViewItem.SubItems.Add(Math.Round(x, 2).ToString("F2"));
					listViewItem.SubItems.Add(Math.Round(y, 2).ToString("F2"));
					listViewItem.SubItems.Add(Math.Round(radius, 2).ToString("F2"));
					listViewItem.SubItems.Add(Math.Round(angle, 2).ToString("F2"));
					screenPoint = this.frmParent.PhysicsToScreen(new PointF((float)x, (float)y));
					listViewItem.Tag = screenPoint;
					ptScreen[id] = screenPoint;
					this.ptPhysics[id] = new PointF((float)x, (float)y);
					found = false;
					for (int i = 0; i < lvPoints.Items.Count; i++)
					{
						if (listViewItem.Text == lvPoints.Items[i].Text)
						{
							found = true;
							lvPoints.Items.RemoveAt(i);
							lvPoints.Items.Add(listViewItem);
							break;
						}
					}
					if (!found)
					{
						lvPoints.Items.Add(listViewItem);
					}
				}
			}
			// Each save pushes an EditStep holding all three zones in physical coordinates, not
			// just the one being edited; undo later copies back the zone picked by iFieldSelected.
			es = default(frmMain.EditStep);
			es.pProtect = new PointF[Program.iPointCount];
			es.pAlarm = new PointF[Program.iPointCount];
			es.pProtect3 = new PointF[Program.iPointCount];
			// With a field set loaded, iCurrentFieldSet not -1, the parent serializes first and
			// the zone arrays of fsCurrent are copied; without one, the parent's screen-coordinate
			// field arrays are converted back to physical points.
			bool bFieldSet = frmParent.iCurrentFieldSet != -1;
			if (bFieldSet)
			{
				this.frmParent.bPointsEdited = true;
				this.frmParent.SerializeNow();
				frmParent.fsCurrent.pfProtectZone1.CopyTo(es.pProtect, 0);
				frmParent.fsCurrent.pfProtectZone2.CopyTo(es.pAlarm, 0);
				frmParent.fsCurrent.pfProtectZone3.CopyTo(es.pProtect3, 0);
			}
			else
			{
				for (int i = 0; i < Program.iPointCount; i++)
				{
					es.pProtect[i] = frmParent.ScreenToPhysics(frmParent.pProtectField[i]);
					es.pAlarm[i] = frmParent.ScreenToPhysics(frmParent.pAlarmField[i]);
					es.pProtect3[i] = frmParent.ScreenToPhysics(frmParent.pProtectZone3[i]);
				}
			}
			// The saved row is left selected in the list, and ResetSelect gets the final slot and
			// screen point.
			listViewItem.Selected = true;
			lvPoints.Sort();
			frmParent.ResetSelect(id, screenPoint);
			// Steps after iCurstep are redo steps left by an undo, and a new edit drops them; with
			// steps 0 to 4 and iCurstep 2, steps 3 and 4 go before the new step becomes index 3.
			for (int i = alEdit.Count - 1; i > iCurstep; i--)
			{
				alEdit.RemoveAt(i);
			}
			bEdited = true;
			bEdit = false;
			bSaved = true;
			// ArrayList.Add returns the new element's index, which becomes the current step.
			iCurstep = alEdit.Add(es);
			toolStripButton1.Enabled = true;
			toolStripButton1.Image = Resources.撤销;
			toolStripButton2.Enabled = false;
			toolStripButton2.Image = Resources.恢复禁;
		}

		/// <summary>
		/// e.Column is not used; every click sorts with the same comparer built with 0.
		/// </summary>
		private void lvPoints_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			lvPoints.ListViewItemSorter = new ListViewItemComparer(0);
			lvPoints.Sort();
		}

		private void tsbExit_Click(object sender, EventArgs e)
		{
			// Closes without rebuilding ptPhysics from the list, unlike btExit_Click.
			Close();
		}

		private void tsbAdd_Click(object sender, EventArgs e)
		{
			bSaved = false;
			frmParent.alSelected.Clear();
			// With no row selected, the next Save takes its add path and the delete button stays
			// off.
			lvPoints.SelectedItems.Clear();
			tsbDelete.Enabled = false;
			tsbDelete.Image = Resources.删除禁;
			// All four boxes start at 0, which Save treats as no input until a value is entered.
			txtX.Text = "0";
			txtY.Text = "0";
			txtR.Text = "0";
			txtAgl.Text = "0";
		}

		private void tsbDelete_Click(object sender, EventArgs e)
		{
			int id = 0;
			// The button is enabled only for a single selection, so SelectedItems[0] is present
			// here.
			int.TryParse(lvPoints.SelectedItems[0].Text, out id);
			// Emptying both slots makes the point count as unused in every later rebuild of the
			// list.
			ptScreen[id] = PointF.Empty;
			this.ptPhysics[id] = PointF.Empty;
			lvPoints.Items.Remove(lvPoints.SelectedItems[0]);
			lvPoints.Sort();
			frmParent.alSelected.Clear();
			// Unlike Save, the snapshot is always read from fsCurrent after the parent serializes.
			frmParent.bPointsEdited = true;
			frmParent.SerializeNow();
			es = default(frmMain.EditStep);
			es.pProtect = new PointF[Program.iPointCount];
			es.pAlarm = new PointF[Program.iPointCount];
			es.pProtect3 = new PointF[Program.iPointCount];
			frmParent.fsCurrent.pfProtectZone1.CopyTo(es.pProtect, 0);
			frmParent.fsCurrent.pfProtectZone2.CopyTo(es.pAlarm, 0);
			frmParent.fsCurrent.pfProtectZone3.CopyTo(es.pProtect3, 0);
			// As in Save, redo steps past iCurstep are dropped before the new step is pushed.
			for (int i = alEdit.Count - 1; i > iCurstep; i--)
			{
				alEdit.RemoveAt(i);
			}
			iCurstep = alEdit.Add(es);
			toolStripButton1.Enabled = true;
			toolStripButton1.Image = Resources.撤销;
			toolStripButton2.Enabled = false;
			toolStripButton2.Image = Resources.恢复禁;
			bEdited = true;
			frmParent.picMain.Invalidate();
		}

		private void btAddAgl_Click(object sender, EventArgs e)
		{
			// bEdit is cleared because X and Y are recomputed right here, so a tab switch has
			// nothing to convert.
			bEdit = false;
			bSaved = false;
			double angle = 0.0;
			// Text that does not parse leaves angle at 0.
			double.TryParse(txtAgl.Text, out angle);
			angle += Program.dAngleResolution;
			if (!btSubAgl.Enabled)
			{
				btSubAgl.Enabled = true;
			}
			// The angle is capped at 225 and the plus button turns off there; it is not snapped,
			// so with a resolution of 0.5 an entry of 10.3 steps to 10.8 and is only snapped by
			// Save.
			if (angle >= 225.0)
			{
				angle = 225.0;
				btAddAgl.Enabled = false;
			}
			else
			{
				btAddAgl.Enabled = true;
			}
			txtAgl.Text = angle.ToString("F2");
			double radius = 0.0;
			double.TryParse(txtR.Text, out radius);
			txtY.Text = Math.Round(radius * Math.Sin(angle * 3.141592653589793 / 180.0), 2).ToString("F2");
			txtX.Text = Math.Round(radius * Math.Cos(angle * 3.141592653589793 / 180.0), 2).ToString("F2");
		}

		private void btSubAgl_Click(object sender, EventArgs e)
		{
			bEdit = false;
			bSaved = false;
			double angle = 0.0;
			double.TryParse(txtAgl.Text, out angle);
			angle -= Program.dAngleResolution;
			// The angle floor is -45, where the minus button turns off; btAddAgl_Click turns it
			// back on.
			if (angle <= -45.0)
			{
				angle = -45.0;
				btSubAgl.Enabled = false;
			}
			else
			{
				btSubAgl.Enabled = true;
			}
			txtAgl.Text = angle.ToString("F2");
			double radius = 0.0;
			double.TryParse(txtR.Text, out radius);
			txtY.Text = Math.Round(radius * Math.Sin(angle * 3.141592653589793 / 180.0), 2).ToString("F2");
			txtX.Text = Math.Round(radius * Math.Cos(angle * 3.141592653589793 / 180.0), 2).ToString("F2");
		}

		private void btAddR_Click(object sender, EventArgs e)
		{
			bEdit = false;
			bSaved = false;
			double radius = 0.0;
			double.TryParse(txtR.Text, out radius);
			// The radius steps by 1 with no upper cap here; Save applies the range limits.
			radius += 1.0;
			txtR.Text = radius.ToString("F2");
			if (!btSubR.Enabled)
			{
				btSubR.Enabled = true;
			}
			double angle = 0.0;
			double.TryParse(txtAgl.Text, out angle);
			txtY.Text = Math.Round(radius * Math.Sin(angle * 3.141592653589793 / 180.0), 2).ToString("F2");
			txtX.Text = Math.Round(radius * Math.Cos(angle * 3.141592653589793 / 180.0), 2).ToString("F2");
		}

		private void btSubR_Click(object sender, EventArgs e)
		{
			bEdit = false;
			bSaved = false;
			double radius = 0.0;
			double.TryParse(txtR.Text, out radius);
			radius -= 1.0;
			// The radius floor of 5 matches the minimum Save enforces; the minus button turns off
			// at the floor and btAddR_Click turns it back on.
			if (radius < 5.0)
			{
				radius = 5.0;
				btSubR.Enabled = false;
			}
			else
			{
				btSubR.Enabled = true;
			}
			txtR.Text = Math.Round(radius, 2).ToString("F2");
			double angle = 0.0;
			double.TryParse(txtAgl.Text, out angle);
			txtY.Text = Math.Round(radius * Math.Sin(angle * 3.141592653589793 / 180.0), 2).ToString("F2");
			txtX.Text = Math.Round(radius * Math.Cos(angle * 3.141592653589793 / 180.0), 2).ToString("F2");
		}

		private void frmEdit_MouseEnter(object sender, EventArgs e)
		{
			Cursor = Cursors.Arrow;
		}

		private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Converts only when bEdit shows that the boxes were typed into or stepped with the X
			// and Y buttons; otherwise they are left as they are.
			if (bEdit)
			{
				double x;
				double y;
				double radius;
				// Index 0 means the Cartesian tab is now shown, so the polar boxes are the source.
				if (tabControl1.SelectedIndex == 0)
				{
					double angle;
					bool radiusValid = double.TryParse(txtR.Text, out radius);
					bool angleValid = double.TryParse(txtAgl.Text, out angle);
					// If the radius parses but the angle does not, all four boxes reset to 0; in
					// the other failure cases the failed value is 0 from TryParse and conversion
					// goes on.
					if (radiusValid && !angleValid)
					{
						txtR.Text = "0";
						txtAgl.Text = "0";
						txtX.Text = "0";
						txtY.Text = "0";
					}
					else
					{
						// The angle is snapped to the nearest slot with the same rounding as
						// GetId, but without folding it into -45 to 315 first.
						int id = (int)((angle + 45.0) / Program.dAngleResolution);
						if (angle + 45.0 - (double)id * Program.dAngleResolution > Program.dAngleResolution / 2.0)
						{
							id++;
						}
						angle = Math.Round((double)id * Program.dAngleResolution - 45.0, 2);
						// Written without F2, so 10.5 shows as 10.5, not 10.50.
						txtAgl.Text = angle.ToString();
						txtR.Text = Math.Round(radius, 2).ToString("F2");
						x = radius * Math.Cos(angle * 3.141592653589793 / 180.0);
						y = radius * Math.Sin(angle * 3.141592653589793 / 180.0);
						txtX.Text = Math.Round(x, 2).ToString("F2");
						txtY.Text = Math.Round(y, 2).ToString("F2");
					}
				}
				else
				{
					// The polar tab is now shown, so the Cartesian boxes are the source.
					bool xValid = double.TryParse(txtX.Text, out x);
					bool yValid = double.TryParse(txtY.Text, out y);
					if (xValid && !yValid)
					{
						txtR.Text = "0";
						txtAgl.Text = "0";
						txtX.Text = "0";
						txtY.Text = "0";
					}
					else
					{
						radius = Math.Sqrt(x * x + y * y);
						// The angle box gets the slot angle from GetId, not the exact polar angle.
						int id = GetId(new PointF((float)x, (float)y));
						double angle = Program.dAngleResolution * (double)id - 45.0;
						txtR.Text = Math.Round(radius, 2).ToString("F2");
						txtAgl.Text = Math.Round(angle, 2).ToString("F2");
					}
				}
				bEdit = false;
			}
		}

		private void toolStripButton1_Click(object sender, EventArgs e)
		{
			// iCurstep points at the step whose state is shown; -1 means the state captured by
			// Load.
			iCurstep--;
			frmParent.alSelected.Clear();
			toolStripButton2.Enabled = true;
			toolStripButton2.Image = Resources.恢复;
			if (iCurstep > -1)
			{
				es = (frmMain.EditStep)alEdit[iCurstep];
				toolStripButton1.Enabled = true;
				toolStripButton1.Image = Resources.撤销;
				// Only the zone picked by iFieldSelected goes back into ptPhysics: pProtect for 0,
				// pAlarm for 1 and pProtect3 otherwise. CopyTo writes into the existing array
				// rather than replacing it.
				if (iFieldSelected == 0)
				{
					es.pProtect.CopyTo(this.ptPhysics, 0);
				}
				else if (iFieldSelected == 1)
				{
					es.pAlarm.CopyTo(this.ptPhysics, 0);
				}
				else
				{
					es.pProtect3.CopyTo(this.ptPhysics, 0);
				}
				// Screen points are recomputed through the parent for every slot, so they follow
				// the parent's current conversion rather than stored screen values.
				for (int i = 0; i < Program.iPointCount; i++)
				{
					ptScreen[i] = frmParent.PhysicsToScreen(this.ptPhysics[i]);
				}
			}
			else
			{
				toolStripButton1.Enabled = false;
				toolStripButton1.Image = Resources.撤销禁;
				// Below step 0 the arrays return to the copies made in Load.
				ptpOrigin.CopyTo(this.ptPhysics, 0);
				ptsOrigin.CopyTo(ptScreen, 0);
			}
			// The list is rebuilt from the arrays with default ToString rather than F2, so 12.5
			// shows as 12.5.
			lvPoints.Items.Clear();
			for (int j = 0; j < Program.iPointCount; j++)
			{
				if (this.ptPhysics[j] != PointF.Empty)
				{
					ListViewItem listViewItem = new ListViewItem(j.ToString());
					listViewItem.SubItems.Add(Math.Round(ptPhysics[j].X, 2).ToString());
					listViewItem.SubItems.Add(Math.Round(ptPhysics[j].Y, 2).ToString());
					float distance = (float)Math.Sqrt(Math.Pow(ptPhysics[j].X, 2.0) + Math.Pow(ptPhysics[j].Y, 2.0));
					listViewItem.SubItems.Add(Math.Round(distance, 2).ToString());
					listViewItem.SubItems.Add(Math.Round((double)j * Program.dAngleResolution - 45.0, 2).ToString());
					listViewItem.Tag = ptScreen[j];
					lvPoints.Items.Add(listViewItem);
				}
			}
			lvPoints.Sort();
			// The boxes are reset, so a following Save treats them as no input.
			txtX.Text = "0";
			txtY.Text = "0";
			txtAgl.Text = "0";
			txtR.Text = "0";
			frmParent.picMain.Invalidate();
		}

		private void toolStripButton2_Click(object sender, EventArgs e)
		{
			// Redo is disabled on reaching the last step and after each new step, so iCurstep
			// stays within alEdit here.
			iCurstep++;
			frmParent.alSelected.Clear();
			toolStripButton1.Enabled = true;
			toolStripButton1.Image = Resources.撤销;
			if (iCurstep == alEdit.Count - 1)
			{
				toolStripButton2.Enabled = false;
				toolStripButton2.Image = Resources.恢复禁;
			}
			else
			{
				toolStripButton2.Enabled = true;
				toolStripButton2.Image = Resources.恢复;
			}
			es = (frmMain.EditStep)alEdit[iCurstep];
			// The chosen zone is copied back and screen points recomputed, as in undo.
			if (iFieldSelected == 0)
			{
				es.pProtect.CopyTo(this.ptPhysics, 0);
			}
			else if (iFieldSelected == 1)
			{
				es.pAlarm.CopyTo(this.ptPhysics, 0);
			}
			else
			{
				es.pProtect3.CopyTo(this.ptPhysics, 0);
			}
			for (int i = 0; i < Program.iPointCount; i++)
			{
				ptScreen[i] = frmParent.PhysicsToScreen(this.ptPhysics[i]);
			}
			lvPoints.Items.Clear();
			for (int j = 0; j < Program.iPointCount; j++)
			{
				if (this.ptPhysics[j] != PointF.Empty)
				{
					ListViewItem listViewItem = new ListViewItem(j.ToString());
					listViewItem.SubItems.Add(Math.Round(ptPhysics[j].X, 2).ToString());
					listViewItem.SubItems.Add(Math.Round(ptPhysics[j].Y, 2).ToString());
					float distance = (float)Math.Sqrt(Math.Pow(ptPhysics[j].X, 2.0) + Math.Pow(ptPhysics[j].Y, 2.0));
					listViewItem.SubItems.Add(Math.Round(distance, 2).ToString());
					listViewItem.SubItems.Add(Math.Round((double)j * Program.dAngleResolution - 45.0, 2).ToString());
					listViewItem.Tag = ptScreen[j];
					lvPoints.Items.Add(listViewItem);
				}
			}
			// The sorter is set again before sorting the rebuilt list.
			lvPoints.ListViewItemSorter = new ListViewItemComparer(0);
			lvPoints.Sort();
			txtX.Text = "0";
			txtY.Text = "0";
			txtAgl.Text = "0";
			txtR.Text = "0";
			frmParent.picMain.Invalidate();
		}

		private void txtX_KeyDown(object sender, KeyEventArgs e)
		{
		}

		/// <summary>
		/// Lets digits, keypad digits, the decimal, period and minus keys, Delete and Backspace
		/// through and marks the entry as edited; any other key is swallowed, and SuppressKeyPress
		/// keeps its character from reaching KeyPress.
		/// </summary>
		private void txtY_KeyDown(object sender, KeyEventArgs e)
		{
			if ((e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9) || (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9) || e.KeyCode == Keys.Decimal || e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back || e.KeyCode == Keys.OemPeriod || e.KeyCode == Keys.Subtract || e.KeyCode == Keys.OemMinus)
			{
				e.Handled = false;
				bEdit = true;
				bSaved = false;
			}
			else
			{
				e.Handled = true;
				e.SuppressKeyPress = true;
			}
		}

		/// <summary>
		/// Same key filter as txtY_KeyDown, for the angle box.
		/// </summary>
		private void txtAgl_KeyDown(object sender, KeyEventArgs e)
		{
			if ((e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9) || (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9) || e.KeyCode == Keys.Decimal || e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back || e.KeyCode == Keys.OemPeriod || e.KeyCode == Keys.Subtract || e.KeyCode == Keys.OemMinus)
			{
				e.Handled = false;
				bEdit = true;
				bSaved = false;
			}
			else
			{
				e.Handled = true;
				e.SuppressKeyPress = true;
			}
		}

		/// <summary>
		/// Same key filter as txtY_KeyDown, for the radius box.
		/// </summary>
		private void txtR_KeyDown(object sender, KeyEventArgs e)
		{
			if ((e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9) || (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9) || e.KeyCode == Keys.Decimal || e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back || e.KeyCode == Keys.OemPeriod || e.KeyCode == Keys.Subtract || e.KeyCode == Keys.OemMinus)
			{
				e.Handled = false;
				bEdit = true;
				bSaved = false;
			}
			else
			{
				e.Handled = true;
				e.SuppressKeyPress = true;
			}
		}

		/// <summary>
		/// Accepts digits, Backspace, '-' and '.', and marks the entry as edited; Handled true
		/// drops any other character. Repeated signs or points still get through, so text such as
		/// 1.2.3 reaches Save, where TryParse rejects it.
		/// </summary>
		private void txtX_KeyPress(object sender, KeyPressEventArgs e)
		{
			if ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == '\b' || e.KeyChar == '-' || e.KeyChar == '.')
			{
				e.Handled = false;
				bEdit = true;
				bSaved = false;
			}
			else
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// Same character filter as txtX_KeyPress, for the Y box.
		/// </summary>
		private void txtY_KeyPress(object sender, KeyPressEventArgs e)
		{
			if ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == '\b' || e.KeyChar == '-' || e.KeyChar == '.')
			{
				e.Handled = false;
				bEdit = true;
				bSaved = false;
			}
			else
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// Same character filter as txtX_KeyPress, for the angle box.
		/// </summary>
		private void txtAgl_KeyPress(object sender, KeyPressEventArgs e)
		{
			if ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == '\b' || e.KeyChar == '-' || e.KeyChar == '.')
			{
				e.Handled = false;
				bEdit = true;
				bSaved = false;
			}
			else
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// Same character filter as txtX_KeyPress, for the radius box.
		/// </summary>
		private void txtR_KeyPress(object sender, KeyPressEventArgs e)
		{
			if ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == '\b' || e.KeyChar == '-' || e.KeyChar == '.')
			{
				e.Handled = false;
				bEdit = true;
				bSaved = false;
			}
			else
			{
				e.Handled = true;
			}
		}
	}
}
