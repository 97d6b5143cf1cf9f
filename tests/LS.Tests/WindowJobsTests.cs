// The LS window's jobs that need no device, run through frmMain(170) as the Designer wires them.
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace LS.Tests
{
    /// <summary>
    /// Reads and draws zones on the form through reflection. Stored and Corners read physical
    /// coordinates from the current field set; Screen maps them to pixels for comparison with what
    /// the form draws.
    /// </summary>
    static class Zone
    {
        /// <summary>
        /// Ui.Get tries a field, then a property. It reads fsCurrent from the form, then the named
        /// zone array from that object, so renaming either member breaks every test using it.
        /// </summary>
        public static PointF[] Stored(frmMain f, string zone = "pfProtectZone1") { return Ui.Get<PointF[]>(Ui.Get<object>(f, "fsCurrent"), zone); }
        /// <summary>
        /// Goes through the form's own PhysicsToScreen, so expected pixel values follow whatever
        /// scale and origin the form currently uses.
        /// </summary>
        public static PointF Screen(frmMain f, float x, float y) { return f.PhysicsToScreen(new PointF(x, y)); }

        /// <summary>Draws the 500 x (300 left, 300 right) rectangle through frmRectangle.</summary>
        public static void Rectangle(frmMain f)
        {
            // Dialogs expects exactly one dialog here, which Fill answers by setting the three
            // named text boxes and clicking the AcceptButton. Any second dialog, such as a message
            // box, has no answer left and fails the test.
            Ui.Dialogs(() => Ui.Call(f, "tsbRectangle_Click"), Ui.Fill("txtLength", "500", "txtLeft", "300", "txtRight", "300"));
        }

        /// <summary>
        /// Drops every PointF.IsEmpty entry, meaning both X and Y are zero. Unused slots vanish,
        /// but so would a real corner at (0, 0). After Rectangle the tests expect four entries, one
        /// of them (300, 500).
        /// </summary>
        public static PointF[] Corners(frmMain f) { return Stored(f).Where(p => !p.IsEmpty).ToArray(); }
    }

    /// <summary>
    /// WithMain gives each test a fresh frmMain in its own temp working dir, so no project state or
    /// saved file carries over between tests.
    /// </summary>
    public class FileJobsTests
    {
        [Fact]
        public void Save_as_then_save_then_open_gives_back_the_project()
        {
            Ui.WithMain(f =>
            {
                string a = Ui.FileName(".bin");
                Zone.Rectangle(f);
                // The save dialog is answered with the path from FileName, which lies directly in
                // Ui.Root as the file dialog needs. The next assert checks that the form kept that
                // path in strfile.
                Ui.Dialogs(() => Ui.Call(f, "tsmExport_Click"), Ui.File(a));
                Assert.True(File.Exists(a));
                Assert.Equal(a, Ui.Get<string>(f, "strfile"));
                // Deleting the file first means the later File.Exists can only pass if the next
                // handler rewrote it.
                File.Delete(a);
                Ui.Dialogs(() => Ui.Call(f, "tsmImport_Click"));          // 保存 writes strfile without asking
                Assert.True(File.Exists(a));
                Assert.True(Ui.Get<bool>(f, "bSaved"));
                // New shows one confirmation, and OK clears the zones. Reopening the saved file
                // must then bring back all four corners.
                Ui.Dialogs(() => Ui.Call(f, "tsmNew_Click"), Ui.Press(DialogResult.OK));
                Assert.Empty(Zone.Corners(f));
                Ui.Dialogs(() => Ui.Call(f, "tsmOpen_Click"), Ui.File(a));
                Assert.Contains(new PointF(300, 500), Zone.Corners(f));
                Assert.Equal(4, Zone.Corners(f).Length);
            });
        }

        [Fact]
        public void New_project_asks_and_cancel_keeps_the_zones()
        {
            Ui.WithMain(f =>
            {
                Zone.Rectangle(f);
                // texts[0] is the message box text that Dialogs captured. Cancel must leave the
                // rectangle's four corners in place.
                var texts = Ui.Dialogs(() => Ui.Call(f, "tsmNew_Click"), Ui.Press(DialogResult.Cancel));
                Assert.Equal("新建项目将清除当前数据，将不可恢复，请确认！", texts[0]);
                Assert.Equal(4, Zone.Corners(f).Length);
            });
        }

        [Fact]
        public void Opening_a_file_that_is_no_project_shows_the_programs_message()
        {
            Ui.WithMain(f =>
            {
                string bad = Ui.FileName(".bin");
                File.WriteAllText(bad, "not a project");
                // Four dialogs are answered in the order they open: No, the file dialog pointed at
                // the junk file, then OK twice. Dialogs fails if more or fewer appear.
                var texts = Ui.Dialogs(() => Ui.Call(f, "tsmOpen_Click"), Ui.Press(DialogResult.No), Ui.File(bad), Ui.Press(DialogResult.OK), Ui.Press(DialogResult.OK));
                Assert.Equal("打开文件异常！", texts.Last());
                // The device description is expected to still read LSPD-LS, so the failed read
                // must not have replaced the project settings.
                Assert.Equal("LSPD-LS", f.ps.sDeviceDescription);
            });
        }

        [Fact]
        public void Project_overview_lists_the_16_groups()
        {
            Ui.WithMain(f =>
            {
                frmPrv prv = null;
                // The answer keeps the frmPrv instance before cancelling it, so its list can be
                // read after the modal call returns. If another form opens first, the cast throws
                // inside the answer and Dialogs fails the test.
                Ui.Dialogs(() => Ui.Call(f, "tsmPreview_Click"), d => { prv = (frmPrv)d; d.DialogResult = DialogResult.Cancel; });
                Assert.Equal(16, prv.lvGroups.Items.Count);
                Assert.Equal("区域组一", prv.lvGroups.Items[0].Text);
                Assert.Equal("是", prv.lvGroups.Items[0].SubItems[1].Text);
            });
        }

        [Fact]
        public void Exit_and_toolbar_close_ask_when_unsaved_and_cancel_keeps_the_window()
        {
            Ui.WithMain(f =>
            {
                Zone.Rectangle(f);
                // The rectangle leaves the project unsaved, so exit asks first. Cancel must keep
                // the window shown; OK on the toolbar close then hides it.
                var texts = Ui.Dialogs(() => Ui.Call(f, "退出ToolStripMenuItem_Click"), Ui.Press(DialogResult.Cancel));
                Assert.Equal("当前编辑没有保存，是否不保存退出！", texts[0]);
                Assert.True(f.Visible);
                Ui.Dialogs(() => Ui.Call(f, "tsbClose_Click"), Ui.Press(DialogResult.OK));
                Assert.False(f.Visible);
            });
        }
    }

    public class ImportExportTests
    {
        [Fact]
        public void Export_then_import_gives_back_the_same_zones()
        {
            Ui.WithMain(f =>
            {
                string xml = Ui.FileName(".xml");
                Zone.Rectangle(f);
                // Assert.Equal compares the arrays element by element, so after clearing and
                // importing, the stored points must match in both order and value.
                var before = Zone.Stored(f);
                Ui.Dialogs(() => Ui.Call(f, "tsbExport_Click"), Ui.File(xml));
                Ui.Dialogs(() => Ui.Call(f, "tsmNew_Click"), Ui.Press(DialogResult.OK));
                Assert.Empty(Zone.Corners(f));
                Ui.Dialogs(() => Ui.Call(f, "tsbImport_Click"), Ui.File(xml));
                Assert.Equal(before, Zone.Stored(f));
                // Picks the drawn point within 1 pixel of the Y for (300, 500) and right of the
                // origin's X, then requires it to equal the converted point exactly. This checks
                // that import also rebuilt the screen polygon.
                Assert.Equal(Zone.Screen(f, 300, 500), f.pProtectField.First(p => !p.IsEmpty && Math.Abs(p.Y - Zone.Screen(f, 300, 500).Y) < 1 && p.X > Zone.Screen(f, 0, 0).X));
            });
        }

        [Fact]
        public void Importing_a_file_that_is_no_zone_xml_shows_the_programs_message()
        {
            Ui.WithMain(f =>
            {
                string bad = Ui.FileName(".xml");
                File.WriteAllText(bad, "no xml");
                // Exactly one message box may appear, and it must carry the program's import error
                // text.
                var texts = Ui.Dialogs(() => Ui.Call(f, "tsbImport_Click"), Ui.File(bad), Ui.Press(DialogResult.OK));
                Assert.Equal(new[] { "导入异常！" }, texts);
            });
        }
    }

    public class ViewJobsTests
    {
        [Fact]
        public void Device_information_tree_and_status_bar_toggle_from_menu_and_toolbar()
        {
            Ui.WithMain(f =>
            {
                var panel = Ui.Get<Panel>(f, "panelDevice");
                var split = Ui.Get<SplitContainer>(f, "splitContainer1");
                var status = Ui.Get<StatusStrip>(f, "statusSystem");
                // Menu and toolbar calls alternate, so each pair shows both entry points flipping
                // the same state. The last assert checks the menu check mark follows a toolbar
                // toggle.
                Ui.Call(f, "tsmInformation_Click"); Assert.False(panel.Visible);
                Ui.Call(f, "tsbInfor_Click"); Assert.True(panel.Visible);
                Ui.Call(f, "tsmTreeView_Click"); Assert.True(split.Panel1Collapsed);
                Ui.Call(f, "tsbTreeview_Click"); Assert.False(split.Panel1Collapsed);
                Ui.Call(f, "tsmStatus_Click"); Assert.False(status.Visible);
                Ui.Call(f, "tsbStatus_Click"); Assert.True(status.Visible);
                Assert.True(Ui.Get<ToolStripMenuItem>(f, "tsmStatus").Checked);
            });
        }
    }

    public class TabsAndTreeTests
    {
        [Fact]
        public void Operating_mode_3_after_yes_shows_zone_3_and_no_keeps_mode_1()
        {
            Ui.WithMain(f =>
            {
                var rb3 = Ui.Get<RadioButton>(f, "rbOperateMode3");
                // Call invokes only the handler, with a null sender, so the radio button is
                // checked by hand first, as a real click would do.
                rb3.Checked = true;
                var texts = Ui.Dialogs(() => Ui.Call(f, "rbOperateMode3_Click"), Ui.Press(DialogResult.No));
                Assert.StartsWith("改变工作模式", texts[0]);
                // Answering No sets the form's mode back to 0 and rechecks mode 1. Yes then stores
                // 2 in ps.iOperateMode, zero-based, for mode 3.
                Assert.Equal(0, f.iOperateMode);
                Assert.True(Ui.Get<RadioButton>(f, "rbOperateMode1").Checked);
                rb3.Checked = true;
                Ui.Dialogs(() => Ui.Call(f, "rbOperateMode3_Click"), Ui.Press(DialogResult.Yes));
                Assert.Equal(2, f.ps.iOperateMode);
                Assert.True(Ui.Get<ToolStripButton>(f, "tsbProtectZone3").Available);
            });
        }

        [Fact]
        public void Scan_count_sets_the_response_time()
        {
            Ui.WithMain(f =>
            {
                Ui.Get<ComboBox>(f, "cmbScanTimes").Text = "3";
                // Setting Text does not invoke the handler here, so it is called directly. For 3
                // scans the response time box reads 120.
                Ui.Call(f, "cmbScanTimes_SelectedIndexChanged");
                Assert.Equal(3, f.ps.resolution.iScanTtimes);
                Assert.Equal("120", Ui.Get<TextBox>(f, "textBox1").Text);
            });
        }

        [Fact]
        public void Zone_group_2_is_enabled_and_its_zones_chosen()
        {
            Ui.WithMain(f =>
            {
                Ui.Get<CheckBox>(f, "ckbCase2").Checked = true;
                Ui.Call(f, "ckbCase2_Click");
                // caseset is zero-based, so index 1 is group 2. Enabling it sets bZ1 to 3, and
                // combo index 0 is stored as 1 in bZ4.
                Assert.True(f.ps.caseset[1].bEnabled);
                Assert.Equal(3, f.ps.caseset[1].bZ1);
                Ui.Get<ComboBox>(f, "cmbC2z4").SelectedIndex = 0;     // the Designer wires the handler
                Assert.Equal(1, f.ps.caseset[1].bZ4);
                Assert.True(Ui.Get<PictureBox>(f, "picView2").Enabled);
            });
        }

        [Fact]
        public void Preview_click_switches_the_zone_group_being_edited()
        {
            Ui.WithMain(f =>
            {
                Zone.Rectangle(f);
                Ui.Call(f, "picView2_Click");
                // iCurrentFieldSet 1 is group 2, which starts with no zones. Switching back to
                // group 1 shows the rectangle again, so each group keeps its own zones.
                Assert.Equal(1, f.iCurrentFieldSet);
                Assert.Empty(Zone.Corners(f));
                Assert.Equal("区域组二", Ui.Get<ToolStripLabel>(f, "tsTxtName").Text);
                Ui.Call(f, "picView1_Click");
                Assert.Equal(4, Zone.Corners(f).Length);
            });
        }

        [Fact]
        public void Tree_node_selects_its_tab_and_tab_selects_its_node()
        {
            Ui.WithMain(f =>
            {
                var tv = Ui.Get<TreeView>(f, "treeView");
                var tabs = Ui.Get<TabControl>(f, "tabControl1");
                // Searches the second and third levels of the first TreeView under the form for
                // the node by its text. Selecting it must move the tab control to index 2, and
                // setting index 1 must select the matching node.
                TreeNode node = Ui.Descendants(f).OfType<TreeView>().First().Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).SelectMany(n => new[] { n }.Concat(n.Nodes.Cast<TreeNode>())).First(n => n.Text == "区域设置");
                tv.SelectedNode = node;
                Assert.Equal(2, tabs.SelectedIndex);
                tabs.SelectedIndex = 1;
                Assert.Equal("区域组选择", tv.SelectedNode.Text);
            });
        }
    }
}
