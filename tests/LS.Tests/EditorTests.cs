// Zone editor jobs of the LS window, help and the hidden device-type change.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace LS.Tests
{
    public class ZoneEditorTests
    {
        /// <summary>
        /// Rounds both coordinates to whole numbers so that values which went through screen and
        /// zone conversions compare exactly.
        /// </summary>
        static PointF R(PointF p) { return new PointF((float)Math.Round(p.X), (float)Math.Round(p.Y)); }
        /// <summary>
        /// Returns the stored points of one zone, pfProtectZone1 unless another is named, with
        /// empty entries dropped. PointF.IsEmpty is true for 0,0, so a point placed exactly at 0,0
        /// would not be counted.
        /// </summary>
        static PointF[] Corners(frmMain f, string zone = "pfProtectZone1") { return Zone.Stored(f, zone).Where(p => !p.IsEmpty).Select(R).ToArray(); }
        /// <summary>
        /// The four corners Zone.Rectangle is expected to store: x at 300 and -300, y from 0 to
        /// 500.
        /// </summary>
        static readonly PointF[] Rect = { new PointF(300, 0), new PointF(300, 500), new PointF(-300, 500), new PointF(-300, 0) };

        [Fact]
        public void Rectangle_puts_its_four_corners_into_zone_1()
        {
            Ui.WithMain(f =>
            {
                Zone.Rectangle(f);
                // Both sides are sorted by X * 10 + Y, so the stored order does not matter:
                // (-300,0) gives -3000, (-300,500) -2500, (300,0) 3000, (300,500) 3500. Drawing
                // also clears bSaved.
                Assert.Equal(Rect.OrderBy(p => p.X * 10 + p.Y), Corners(f).OrderBy(p => p.X * 10 + p.Y));
                Assert.False(Ui.Get<bool>(f, "bSaved"));
            });
        }

        [Fact]
        public void Rectangle_rejects_empty_too_short_and_out_of_range_sizes()
        {
            Ui.WithMain(f =>
            {
                // The rectangle dialog gets an empty length, then 3, then 5000, each time with
                // both side distances at 100, and accept is clicked after each. Each rejection
                // opens a message box before the next try, and the dialog is then cancelled.
                Action<Form> tries = d =>
                {
                    var r = (frmRectangle)d;
                    foreach (var v in new[] { "", "3", "5000" })
                    {
                        r.txtLength.Text = v; r.txtLeft.Text = "100"; r.txtRight.Text = "100";
                        ((Button)r.AcceptButton).PerformClick();
                    }
                    r.DialogResult = DialogResult.Cancel;
                };
                // Dialog handlers are taken in the order the dialogs open: the rectangle form
                // first, then one OK press for each of the three error boxes. Their texts come
                // back in order: bad input, boundary under 5 cm, out of range.
                var texts = Ui.Dialogs(() => Ui.Call(f, "tsbRectangle_Click"), tries, Ui.Press(DialogResult.OK), Ui.Press(DialogResult.OK), Ui.Press(DialogResult.OK));
                Assert.Equal(new[] { "输入错误，请重新输入！", "边界距离必须大于5CM！", "坐标输入超出范围请重新输入" }, texts);
                // Nothing reaches zone 1, because every try was refused and the dialog was
                // cancelled.
                Assert.Empty(Corners(f));
            });
        }

        [Fact]
        public void Zone_buttons_and_switch_pick_the_zone_being_drawn()
        {
            Ui.WithMain(f =>
            {
                // The alarm-field button makes the next rectangle land in pfProtectZone2 and
                // leaves zone 1 empty. Two presses of the switch button then give index 0 and 1.
                // The zone 3 and protect-field buttons select 2 and 0 directly.
                Ui.Call(f, "tsbAlarmField_Click");
                Zone.Rectangle(f);
                Assert.Equal(4, Corners(f, "pfProtectZone2").Length);
                Assert.Empty(Corners(f));
                Ui.Call(f, "tsbChange_Click");
                Assert.Equal(0, f.iFieldSelected);
                Ui.Call(f, "tsbChange_Click");
                Assert.Equal(1, f.iFieldSelected);
                Ui.Call(f, "tsbProtectZone3_Click");
                Assert.Equal(2, f.iFieldSelected);
                Ui.Call(f, "tsbProtectField_Click");
                Assert.Equal(0, f.iFieldSelected);
            });
        }

        [Fact]
        public void Undo_and_redo_step_through_the_rectangle()
        {
            Ui.WithMain(f =>
            {
                Zone.Rectangle(f);
                Ui.Call(f, "tsbUndo_Click");
                Assert.Empty(Corners(f));
                Ui.Call(f, "tsbRedo_Click");
                Assert.Equal(4, Corners(f).Length);
            });
        }

        [Fact]
        public void Select_copy_delete_and_paste_a_corner()
        {
            Ui.WithMain(f =>
            {
                Zone.Rectangle(f);
                // Zone.Screen turns the stored corner 300,500 into the picture-box point where it
                // is drawn. A click there with the select tool picks exactly that one corner.
                PointF c = Zone.Screen(f, 300, 500);
                Ui.Call(f, "tsbSelect_Click");
                Ui.Mouse(f, "MouseDown", c.X, c.Y);
                Ui.Mouse(f, "MouseUp", c.X, c.Y);
                Assert.Single(f.alSelected);
                Ui.Call(f, "tsbCopy_Click");
                Ui.Call(f, "tsbDelete_Click");
                Assert.DoesNotContain(new PointF(300, 500), Corners(f));
                Ui.Call(f, "tsbPaste_Click");
                // alCopied keeps the copied corner's id. After paste, the point at that index of
                // pProtectField is back at the clicked screen position.
                Assert.Equal(R(c), R(f.pProtectField[((frmMain.Selectedpoint)Ui.Get<System.Collections.ArrayList>(f, "alCopied")[0]).id]));
            });
        }

        [Fact]
        public void Move_tool_drag_pans_the_view_not_the_zone()
        {
            Ui.WithMain(f =>
            {
                Zone.Rectangle(f);
                PointF c0 = Zone.Screen(f, 300, 500);
                Ui.Call(f, "tsbMove_Click");
                // A drag of 40 by 20 pixels moves where the corner is drawn by the same amount,
                // while the stored corner stays at 300,500.
                Ui.Mouse(f, "MouseDown", 400, 300);
                Ui.Mouse(f, "MouseMove", 440, 320);
                Ui.Mouse(f, "MouseUp", 440, 320);
                Assert.Equal(new PointF(c0.X + 40, c0.Y + 20), Zone.Screen(f, 300, 500));
                Assert.Contains(R(Zone.Screen(f, 300, 500)), f.pProtectField.Select(R));
                Assert.Contains(Rect[1], Corners(f));
            });
        }

        [Fact]
        public void Line_freehand_and_pie_draw_points_at_their_angles()
        {
            Ui.WithMain(f =>
            {
                // These are the screen positions of 400,400, -400,400 and 0,600. Two clicks with
                // the line tool add two points, and one freehand click adds a point within 2 of
                // 0,600. A pie dragged from a to b adds more than 100 points.
                PointF a = Zone.Screen(f, 400, 400), b = Zone.Screen(f, -400, 400), up = Zone.Screen(f, 0, 600);
                Ui.Call(f, "tsbLine_Click");
                Ui.Mouse(f, "MouseDown", a.X, a.Y);
                Ui.Mouse(f, "MouseDown", b.X, b.Y);
                Assert.Equal(2, Corners(f).Length);
                Ui.Call(f, "tsbFreehand_Click");
                Ui.Mouse(f, "MouseDown", up.X, up.Y);
                Ui.Mouse(f, "MouseUp", up.X, up.Y);
                Assert.Equal(3, Corners(f).Length);
                Assert.Contains(Corners(f), p => Math.Abs(p.X) <= 2 && Math.Abs(p.Y - 600) <= 2);
                Ui.Call(f, "tsbPie_Click");
                Ui.Mouse(f, "MouseDown", a.X, a.Y);
                Ui.Mouse(f, "MouseUp", b.X, b.Y);
                Assert.True(Corners(f).Length > 100);
            });
        }

        [Fact]
        public void Zoom_buttons_and_wheel_change_the_scale_not_the_zone()
        {
            Ui.WithMain(f =>
            {
                Zone.Rectangle(f);
                PointF c0 = Zone.Screen(f, 300, 500);
                // The zoom-in button sets the real grid width to 400, a wheel notch of -120 then
                // gives 200, and the zoom-out button gives 100. The steps change where the corner
                // is drawn but not the stored corner.
                Ui.Call(f, "tsbZoomin_Click");
                Assert.Equal(400, f.ps.iGridWidthReal);
                Ui.Mouse(f, "MouseWheel", 10, 10, -120);
                Assert.Equal(200, f.ps.iGridWidthReal);
                Ui.Call(f, "tsbZoomout_Click");
                Assert.Equal(100, f.ps.iGridWidthReal);
                Assert.NotEqual(R(c0), R(Zone.Screen(f, 300, 500)));
                Assert.Contains(R(Zone.Screen(f, 300, 500)), f.pProtectField.Select(R));
                // Show-all brings the corner back inside the picture box's client area.
                Ui.Call(f, "tsbShowAll_Click");
                PointF c = Zone.Screen(f, 300, 500);
                Assert.True(f.picMain.ClientRectangle.Contains(Point.Round(c)));
                Assert.Contains(Rect[1], Corners(f));
            });
        }

        [Fact]
        public void Point_display_modes_are_a_single_choice()
        {
            Ui.WithMain(f =>
            {
                Zone.Rectangle(f);
                // Mode 2 shows all points and fills pProtectAll with more than the four corners.
                // Mode 0 comes with the no-point button and mode 1 with the user-defined button.
                // At the end only the user-defined button is checked.
                Ui.Call(f, "tsbAllPoints_Click");
                Assert.Equal(2, Ui.Get<int>(f, "iShowAllPoints"));
                Assert.True(Ui.Get<PointF[]>(f, "pProtectAll").Count(p => !p.IsEmpty) > 4);
                Ui.Call(f, "tsbNoPoint_Click");
                Assert.Equal(0, Ui.Get<int>(f, "iShowAllPoints"));
                Ui.Call(f, "tsbUserDefined_Click");
                Assert.Equal(1, Ui.Get<int>(f, "iShowAllPoints"));
                Assert.Equal(new[] { false, true, false }, new[] { "tsbAllPoints", "tsbUserDefined", "tsbNoPoint" }.Select(n => Ui.Get<ToolStripButton>(f, n).Checked));
            });
        }

        [Fact]
        public void Arrow_buttons_shift_the_view_and_back()
        {
            Ui.WithMain(f =>
            {
                Zone.Rectangle(f);
                PointF c0 = Zone.Screen(f, 300, 500);
                // Up moves where the corner is drawn vertically. Down, left and right after it
                // cancel out and return the corner to its first screen position.
                Ui.Call(f, "btUp_Click");
                PointF c1 = Zone.Screen(f, 300, 500);
                Assert.NotEqual(c0.Y, c1.Y);
                Assert.Contains(R(c1), f.pProtectField.Select(R));
                Ui.Call(f, "btDown_Click");
                Ui.Call(f, "btLeft_Click");
                Ui.Call(f, "btRight_Click");
                Assert.Equal(R(c0), R(Zone.Screen(f, 300, 500)));
                Assert.Contains(Rect[1], Corners(f));
            });
        }

        [Fact]
        public void Edit_points_adds_a_typed_point()
        {
            Ui.WithMain(f =>
            {
                Zone.Rectangle(f);
                Ui.Dialogs(() => Ui.Call(f, "tsbEdit_Click"), d =>
                {
                    // Typing 0,400 into a new row and saving adds a fifth point to the rectangle.
                    Ui.Call(d, "tsbAdd_Click");
                    Ui.Get<TextBox>(d, "txtX").Text = "0";
                    Ui.Get<TextBox>(d, "txtY").Text = "400";
                    Ui.Call(d, "btSave_Click");
                    Ui.Get<Button>(d, "btExit").PerformClick();
                });
                Assert.Contains(new PointF(0, 400), Corners(f));
                Assert.Equal(5, Corners(f).Length);
                // A save after an undo ends the redo steps.
                Ui.Dialogs(() => Ui.Call(f, "tsbEdit_Click"), d =>
                {
                    foreach (string y in new[] { "300", "200" })
                    {
                        Ui.Call(d, "tsbAdd_Click");
                        Ui.Get<TextBox>(d, "txtX").Text = "0";
                        Ui.Get<TextBox>(d, "txtY").Text = y;
                        Ui.Call(d, "btSave_Click");
                        // toolStripButton1 is pressed only after the first save, taking back the
                        // 300 point. After the second save toolStripButton2 must be disabled, and
                        // only the 200 point stays.
                        if (y == "300") Ui.Call(d, "toolStripButton1_Click");
                    }
                    Assert.False(Ui.Get<ToolStripButton>(d, "toolStripButton2").Enabled);
                    Ui.Get<Button>(d, "btExit").PerformClick();
                });
                Assert.Contains(new PointF(0, 200), Corners(f));
                Assert.DoesNotContain(new PointF(0, 300), Corners(f));
            });
        }

        [Fact]
        public void Rotation_setting_turns_the_drawing()
        {
            Ui.WithMain(f =>
            {
                Zone.Rectangle(f);
                PointF c0 = Zone.Screen(f, 300, 500);
                Ui.Dialogs(() => Ui.Call(f, "tsbSetting_Click"), d =>
                {
                    // Choosing 90° and accepting sets iRotateAngle to 90. The corner is then drawn
                    // elsewhere but still matches a point of pProtectField.
                    Ui.Descendants(d).OfType<RadioButton>().First(r => r.Text == "90°").Checked = true;
                    ((Button)d.AcceptButton).PerformClick();
                });
                Assert.Equal(90, Ui.Get<int>(f, "iRotateAngle"));
                PointF c1 = Zone.Screen(f, 300, 500);
                Assert.NotEqual(R(c0), R(c1));
                Assert.Contains(R(c1), f.pProtectField.Select(R));
            });
        }
    }

    public class HelpAndDeviceTypeTests
    {
        [Fact]
        public void Help_shows_name_and_version()
        {
            Ui.WithMain(f =>
            {
                string text = null;
                // Joins the Text of every control in the help dialog, closes the dialog with its
                // accept button, and looks for the program name and version in that text.
                Ui.Dialogs(() => Ui.Call(f, "tsnmHelp_Click"), d => { text = string.Join(" ", Ui.Descendants(d).Select(c => c.Text)); ((Button)d.AcceptButton).PerformClick(); });
                Assert.Contains("LS型激光雷达配置软件V1.4", text);
            });
        }

        [Fact]
        public void Change_device_type_to_58_resets_to_the_led_device()
        {
            Ui.WithMain(f =>
            {
                Ui.Dialogs(() => Ui.Call(f, "changeDeviceType_Click"), d =>
                {
                    // The second entry of the first combo box sets device type 58 on both the
                    // window and its ps settings, and the window's label then names the LED
                    // device.
                    Ui.Descendants(d).OfType<ComboBox>().First().SelectedIndex = 1;
                    ((Button)d.AcceptButton).PerformClick();
                });
                Assert.Equal(58, f.iDeviceType);
                Assert.Equal(58, f.ps.iDeviceType);
                Assert.Contains(Ui.Descendants(f).OfType<Label>(), l => l.Text == "当前设备类型：LSPD-LED");
            });
        }
    }
}
