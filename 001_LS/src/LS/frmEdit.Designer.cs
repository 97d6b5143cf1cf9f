using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LS
{
	public partial class frmEdit : global::System.Windows.Forms.Form
	{
		protected override void Dispose(bool disposing)
		{
			bool flag = disposing && this.components != null;
			if (flag)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(frmEdit));
			this.toolStrip1 = new ToolStrip();
			this.tsbAdd = new ToolStripButton();
			this.tsbDelete = new ToolStripButton();
			this.tsbExit = new ToolStripButton();
			this.toolStripButton1 = new ToolStripButton();
			this.toolStripButton2 = new ToolStripButton();
			this.panel1 = new Panel();
			this.lvPoints = new ListView();
			this.columnHeader0 = new ColumnHeader();
			this.columnHeader1 = new ColumnHeader();
			this.columnHeader2 = new ColumnHeader();
			this.columnHeader3 = new ColumnHeader();
			this.columnHeader4 = new ColumnHeader();
			this.groupBox1 = new GroupBox();
			this.btExit = new Button();
			this.groupBox2 = new GroupBox();
			this.btSubY = new Button();
			this.btAddY = new Button();
			this.btSubX = new Button();
			this.btAddX = new Button();
			this.txtY = new TextBox();
			this.txtX = new TextBox();
			this.label2 = new Label();
			this.label1 = new Label();
			this.btSave = new Button();
			this.btCancel = new Button();
			this.groupBox3 = new GroupBox();
			this.btSubR = new Button();
			this.btAddR = new Button();
			this.btSubAgl = new Button();
			this.btAddAgl = new Button();
			this.txtR = new TextBox();
			this.txtAgl = new TextBox();
			this.label3 = new Label();
			this.label4 = new Label();
			this.tabControl1 = new TabControl();
			this.tabPage1 = new TabPage();
			this.tabPage2 = new TabPage();
			this.toolStrip1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			base.SuspendLayout();
			this.toolStrip1.Items.AddRange(new ToolStripItem[]
			{
				this.tsbAdd,
				this.tsbDelete,
				this.tsbExit,
				this.toolStripButton1,
				this.toolStripButton2
			});
			this.toolStrip1.Location = new global::System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new global::System.Drawing.Size(619, 25);
			this.toolStrip1.TabIndex = 3;
			this.toolStrip1.Text = "toolStrip1";
			this.tsbAdd.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.tsbAdd.Image = (Image)componentResourceManager.GetObject("tsbAdd.Image");
			this.tsbAdd.ImageTransparentColor = global::System.Drawing.Color.Magenta;
			this.tsbAdd.Name = "tsbAdd";
			this.tsbAdd.Size = new global::System.Drawing.Size(23, 22);
			this.tsbAdd.Text = "增加";
			this.tsbAdd.Click += new global::System.EventHandler(this.tsbAdd_Click);
			this.tsbDelete.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.tsbDelete.Enabled = false;
			this.tsbDelete.Image = global::LS.Properties.Resources.删除禁;
			this.tsbDelete.ImageTransparentColor = global::System.Drawing.Color.Magenta;
			this.tsbDelete.Name = "tsbDelete";
			this.tsbDelete.Size = new global::System.Drawing.Size(23, 22);
			this.tsbDelete.Text = "删除";
			this.tsbDelete.Click += new global::System.EventHandler(this.tsbDelete_Click);
			this.tsbExit.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.tsbExit.Image = global::LS.Properties.Resources.Exit;
			this.tsbExit.ImageTransparentColor = global::System.Drawing.Color.Magenta;
			this.tsbExit.Name = "tsbExit";
			this.tsbExit.Size = new global::System.Drawing.Size(23, 22);
			this.tsbExit.Text = "退出";
			this.tsbExit.Click += new global::System.EventHandler(this.tsbExit_Click);
			this.toolStripButton1.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.toolStripButton1.Enabled = false;
			this.toolStripButton1.Image = global::LS.Properties.Resources.撤销禁;
			this.toolStripButton1.ImageTransparentColor = global::System.Drawing.Color.Magenta;
			this.toolStripButton1.Name = "toolStripButton1";
			this.toolStripButton1.Size = new global::System.Drawing.Size(23, 22);
			this.toolStripButton1.Text = "toolStripButton1";
			this.toolStripButton1.ToolTipText = "撤销";
			this.toolStripButton1.Click += new global::System.EventHandler(this.toolStripButton1_Click);
			this.toolStripButton2.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.toolStripButton2.Enabled = false;
			this.toolStripButton2.Image = global::LS.Properties.Resources.恢复禁;
			this.toolStripButton2.ImageTransparentColor = global::System.Drawing.Color.Magenta;
			this.toolStripButton2.Name = "toolStripButton2";
			this.toolStripButton2.Size = new global::System.Drawing.Size(23, 22);
			this.toolStripButton2.Text = "toolStripButton2";
			this.toolStripButton2.ToolTipText = "恢复";
			this.toolStripButton2.Click += new global::System.EventHandler(this.toolStripButton2_Click);
			this.panel1.BorderStyle = BorderStyle.Fixed3D;
			this.panel1.Controls.Add(this.lvPoints);
			this.panel1.Location = new global::System.Drawing.Point(9, 22);
			this.panel1.Margin = new global::System.Windows.Forms.Padding(2);
			this.panel1.Name = "panel1";
			this.panel1.Size = new global::System.Drawing.Size(312, 255);
			this.panel1.TabIndex = 1;
			this.lvPoints.Columns.AddRange(new ColumnHeader[]
			{
				this.columnHeader0,
				this.columnHeader1,
				this.columnHeader2,
				this.columnHeader3,
				this.columnHeader4
			});
			this.lvPoints.Cursor = global::System.Windows.Forms.Cursors.Arrow;
			this.lvPoints.Dock = DockStyle.Fill;
			this.lvPoints.FullRowSelect = true;
			this.lvPoints.GridLines = true;
			this.lvPoints.HideSelection = false;
			this.lvPoints.Location = new global::System.Drawing.Point(0, 0);
			this.lvPoints.Margin = new global::System.Windows.Forms.Padding(2);
			this.lvPoints.MultiSelect = false;
			this.lvPoints.Name = "lvPoints";
			this.lvPoints.Size = new global::System.Drawing.Size(308, 251);
			this.lvPoints.Sorting = SortOrder.Ascending;
			this.lvPoints.TabIndex = 0;
			this.lvPoints.UseCompatibleStateImageBehavior = false;
			this.lvPoints.View = View.Details;
			this.lvPoints.ColumnClick += new ColumnClickEventHandler(this.lvPoints_ColumnClick);
			this.lvPoints.SelectedIndexChanged += new global::System.EventHandler(this.lvPoints_SelectedIndexChanged);
			this.columnHeader0.Text = "序号";
			this.columnHeader0.Width = 40;
			this.columnHeader1.Text = "X坐标";
			this.columnHeader2.Text = "Y坐标";
			this.columnHeader3.Text = "半径";
			this.columnHeader4.Text = "角度";
			this.groupBox1.Location = new global::System.Drawing.Point(4, 282);
			this.groupBox1.Margin = new global::System.Windows.Forms.Padding(2);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Padding = new global::System.Windows.Forms.Padding(2);
			this.groupBox1.Size = new global::System.Drawing.Size(450, 10);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.btExit.DialogResult = DialogResult.OK;
			this.btExit.Location = new global::System.Drawing.Point(308, 302);
			this.btExit.Margin = new global::System.Windows.Forms.Padding(2);
			this.btExit.Name = "btExit";
			this.btExit.Size = new global::System.Drawing.Size(56, 24);
			this.btExit.TabIndex = 2;
			this.btExit.Text = "关闭";
			this.btExit.UseVisualStyleBackColor = true;
			this.btExit.Click += new global::System.EventHandler(this.btExit_Click);
			this.groupBox2.Controls.Add(this.btSubY);
			this.groupBox2.Controls.Add(this.btAddY);
			this.groupBox2.Controls.Add(this.btSubX);
			this.groupBox2.Controls.Add(this.btAddX);
			this.groupBox2.Controls.Add(this.txtY);
			this.groupBox2.Controls.Add(this.txtX);
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Location = new global::System.Drawing.Point(5, 18);
			this.groupBox2.Margin = new global::System.Windows.Forms.Padding(2);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Padding = new global::System.Windows.Forms.Padding(2);
			this.groupBox2.Size = new global::System.Drawing.Size(221, 139);
			this.groupBox2.TabIndex = 6;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "输入坐标值";
			this.btSubY.Location = new global::System.Drawing.Point(159, 78);
			this.btSubY.Margin = new global::System.Windows.Forms.Padding(2);
			this.btSubY.Name = "btSubY";
			this.btSubY.Size = new global::System.Drawing.Size(23, 18);
			this.btSubY.TabIndex = 7;
			this.btSubY.Text = "-";
			this.btSubY.UseVisualStyleBackColor = true;
			this.btSubY.Click += new global::System.EventHandler(this.btSubY_Click);
			this.btAddY.Location = new global::System.Drawing.Point(62, 78);
			this.btAddY.Margin = new global::System.Windows.Forms.Padding(2);
			this.btAddY.Name = "btAddY";
			this.btAddY.Size = new global::System.Drawing.Size(23, 18);
			this.btAddY.TabIndex = 6;
			this.btAddY.Text = "+";
			this.btAddY.UseVisualStyleBackColor = true;
			this.btAddY.Click += new global::System.EventHandler(this.btAddY_Click);
			this.btSubX.Location = new global::System.Drawing.Point(159, 41);
			this.btSubX.Margin = new global::System.Windows.Forms.Padding(2);
			this.btSubX.Name = "btSubX";
			this.btSubX.Size = new global::System.Drawing.Size(23, 18);
			this.btSubX.TabIndex = 5;
			this.btSubX.Text = "-";
			this.btSubX.UseVisualStyleBackColor = true;
			this.btSubX.Click += new global::System.EventHandler(this.btSubX_Click);
			this.btAddX.Location = new global::System.Drawing.Point(62, 41);
			this.btAddX.Margin = new global::System.Windows.Forms.Padding(2);
			this.btAddX.Name = "btAddX";
			this.btAddX.Size = new global::System.Drawing.Size(23, 18);
			this.btAddX.TabIndex = 4;
			this.btAddX.Text = "+";
			this.btAddX.UseVisualStyleBackColor = true;
			this.btAddX.Click += new global::System.EventHandler(this.btAddX_Click);
			this.txtY.Location = new global::System.Drawing.Point(85, 78);
			this.txtY.Margin = new global::System.Windows.Forms.Padding(2);
			this.txtY.Name = "txtY";
			this.txtY.Size = new global::System.Drawing.Size(76, 21);
			this.txtY.TabIndex = 3;
			this.txtY.KeyPress += new KeyPressEventHandler(this.txtY_KeyPress);
			this.txtX.Location = new global::System.Drawing.Point(85, 38);
			this.txtX.Margin = new global::System.Windows.Forms.Padding(2);
			this.txtX.Name = "txtX";
			this.txtX.Size = new global::System.Drawing.Size(76, 21);
			this.txtX.TabIndex = 2;
			this.txtX.KeyPress += new KeyPressEventHandler(this.txtX_KeyPress);
			this.label2.AutoSize = true;
			this.label2.Location = new global::System.Drawing.Point(17, 86);
			this.label2.Margin = new global::System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label2.Name = "label2";
			this.label2.Size = new global::System.Drawing.Size(23, 12);
			this.label2.TabIndex = 1;
			this.label2.Text = "Y值";
			this.label1.AutoSize = true;
			this.label1.Location = new global::System.Drawing.Point(17, 40);
			this.label1.Margin = new global::System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label1.Name = "label1";
			this.label1.Size = new global::System.Drawing.Size(23, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "X值";
			this.btSave.Location = new global::System.Drawing.Point(388, 245);
			this.btSave.Margin = new global::System.Windows.Forms.Padding(2);
			this.btSave.Name = "btSave";
			this.btSave.Size = new global::System.Drawing.Size(56, 30);
			this.btSave.TabIndex = 0;
			this.btSave.Text = "保存";
			this.btSave.UseVisualStyleBackColor = true;
			this.btSave.Click += new global::System.EventHandler(this.btSave_Click);
			this.btCancel.DialogResult = DialogResult.Cancel;
			this.btCancel.Location = new global::System.Drawing.Point(448, 245);
			this.btCancel.Margin = new global::System.Windows.Forms.Padding(2);
			this.btCancel.Name = "btCancel";
			this.btCancel.Size = new global::System.Drawing.Size(56, 30);
			this.btCancel.TabIndex = 1;
			this.btCancel.Text = "取消";
			this.btCancel.UseVisualStyleBackColor = true;
			this.btCancel.Click += new global::System.EventHandler(this.btCancel_Click);
			this.groupBox3.Controls.Add(this.btSubR);
			this.groupBox3.Controls.Add(this.btAddR);
			this.groupBox3.Controls.Add(this.btSubAgl);
			this.groupBox3.Controls.Add(this.btAddAgl);
			this.groupBox3.Controls.Add(this.txtR);
			this.groupBox3.Controls.Add(this.txtAgl);
			this.groupBox3.Controls.Add(this.label3);
			this.groupBox3.Controls.Add(this.label4);
			this.groupBox3.Location = new global::System.Drawing.Point(5, 19);
			this.groupBox3.Margin = new global::System.Windows.Forms.Padding(2);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Padding = new global::System.Windows.Forms.Padding(2);
			this.groupBox3.Size = new global::System.Drawing.Size(223, 128);
			this.groupBox3.TabIndex = 8;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "输入极坐标值";
			this.btSubR.Location = new global::System.Drawing.Point(159, 78);
			this.btSubR.Margin = new global::System.Windows.Forms.Padding(2);
			this.btSubR.Name = "btSubR";
			this.btSubR.Size = new global::System.Drawing.Size(23, 18);
			this.btSubR.TabIndex = 7;
			this.btSubR.Text = "-";
			this.btSubR.UseVisualStyleBackColor = true;
			this.btSubR.Click += new global::System.EventHandler(this.btSubR_Click);
			this.btAddR.Location = new global::System.Drawing.Point(62, 78);
			this.btAddR.Margin = new global::System.Windows.Forms.Padding(2);
			this.btAddR.Name = "btAddR";
			this.btAddR.Size = new global::System.Drawing.Size(23, 18);
			this.btAddR.TabIndex = 6;
			this.btAddR.Text = "+";
			this.btAddR.UseVisualStyleBackColor = true;
			this.btAddR.Click += new global::System.EventHandler(this.btAddR_Click);
			this.btSubAgl.Location = new global::System.Drawing.Point(159, 41);
			this.btSubAgl.Margin = new global::System.Windows.Forms.Padding(2);
			this.btSubAgl.Name = "btSubAgl";
			this.btSubAgl.Size = new global::System.Drawing.Size(23, 18);
			this.btSubAgl.TabIndex = 5;
			this.btSubAgl.Text = "-";
			this.btSubAgl.UseVisualStyleBackColor = true;
			this.btSubAgl.Click += new global::System.EventHandler(this.btSubAgl_Click);
			this.btAddAgl.Location = new global::System.Drawing.Point(62, 41);
			this.btAddAgl.Margin = new global::System.Windows.Forms.Padding(2);
			this.btAddAgl.Name = "btAddAgl";
			this.btAddAgl.Size = new global::System.Drawing.Size(23, 18);
			this.btAddAgl.TabIndex = 4;
			this.btAddAgl.Text = "+";
			this.btAddAgl.UseVisualStyleBackColor = true;
			this.btAddAgl.Click += new global::System.EventHandler(this.btAddAgl_Click);
			this.txtR.Location = new global::System.Drawing.Point(85, 78);
			this.txtR.Margin = new global::System.Windows.Forms.Padding(2);
			this.txtR.Name = "txtR";
			this.txtR.Size = new global::System.Drawing.Size(76, 21);
			this.txtR.TabIndex = 3;
			this.txtR.KeyPress += new KeyPressEventHandler(this.txtR_KeyPress);
			this.txtAgl.Location = new global::System.Drawing.Point(85, 38);
			this.txtAgl.Margin = new global::System.Windows.Forms.Padding(2);
			this.txtAgl.Name = "txtAgl";
			this.txtAgl.Size = new global::System.Drawing.Size(76, 21);
			this.txtAgl.TabIndex = 2;
			this.txtAgl.KeyPress += new KeyPressEventHandler(this.txtAgl_KeyPress);
			this.label3.AutoSize = true;
			this.label3.Location = new global::System.Drawing.Point(17, 82);
			this.label3.Margin = new global::System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label3.Name = "label3";
			this.label3.Size = new global::System.Drawing.Size(29, 12);
			this.label3.TabIndex = 1;
			this.label3.Text = "半径";
			this.label4.AutoSize = true;
			this.label4.Location = new global::System.Drawing.Point(17, 40);
			this.label4.Margin = new global::System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label4.Name = "label4";
			this.label4.Size = new global::System.Drawing.Size(29, 12);
			this.label4.TabIndex = 0;
			this.label4.Text = "角度";
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Location = new global::System.Drawing.Point(334, 28);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new global::System.Drawing.Size(273, 187);
			this.tabControl1.TabIndex = 4;
			this.tabControl1.SelectedIndexChanged += new global::System.EventHandler(this.tabControl1_SelectedIndexChanged);
			this.tabPage1.Controls.Add(this.groupBox2);
			this.tabPage1.Location = new global::System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new global::System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new global::System.Drawing.Size(265, 161);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "XY坐标";
			this.tabPage1.UseVisualStyleBackColor = true;
			this.tabPage2.Controls.Add(this.groupBox3);
			this.tabPage2.Location = new global::System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new global::System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new global::System.Drawing.Size(265, 161);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "极坐标";
			this.tabPage2.UseVisualStyleBackColor = true;
			base.AcceptButton = this.btSave;
			base.AutoScaleDimensions = new global::System.Drawing.SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.CancelButton = this.btCancel;
			base.ClientSize = new global::System.Drawing.Size(619, 332);
			base.Controls.Add(this.tabControl1);
			base.Controls.Add(this.btCancel);
			base.Controls.Add(this.btSave);
			base.Controls.Add(this.btExit);
			base.Controls.Add(this.groupBox1);
			base.Controls.Add(this.panel1);
			base.Controls.Add(this.toolStrip1);
			base.Cursor = global::System.Windows.Forms.Cursors.Arrow;
			base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Margin = new global::System.Windows.Forms.Padding(2);
			base.Name = "frmEdit";
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "修改";
			base.Load += new global::System.EventHandler(this.frmEdit_Load);
			base.MouseEnter += new global::System.EventHandler(this.frmEdit_MouseEnter);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		private IContainer components;

		private ToolStrip toolStrip1;

		private ToolStripButton tsbAdd;

		private Panel panel1;

		private ListView lvPoints;

		private ColumnHeader columnHeader1;

		private ColumnHeader columnHeader2;

		private GroupBox groupBox1;

		private Button btExit;

		private GroupBox groupBox2;

		private Label label1;

		private Label label2;

		private Button btSubY;

		private Button btAddY;

		private Button btSubX;

		private Button btAddX;

		private TextBox txtY;

		private TextBox txtX;

		private Button btSave;

		private Button btCancel;

		private ColumnHeader columnHeader0;

		private ToolStripButton tsbDelete;

		private ToolStripButton tsbExit;

		private ColumnHeader columnHeader3;

		private ColumnHeader columnHeader4;

		public PointF[] ptPhysics = new PointF[Program.iPointCount];

		public PointF[] ptScreen = new PointF[Program.iPointCount];

		public bool bEdited;

		public PointF[] ptpOrigin = new PointF[Program.iPointCount];

		public PointF[] ptsOrigin = new PointF[Program.iPointCount];

		private frmMain frmParent;

		public bool bSaved = true;

		public int iCurstep;

		private GroupBox groupBox3;

		private Button btSubR;

		private Button btAddR;

		private Button btSubAgl;

		private Button btAddAgl;

		private TextBox txtR;

		private TextBox txtAgl;

		private Label label3;

		private Label label4;

		public bool bEdit;

		private TabControl tabControl1;

		private TabPage tabPage1;

		private TabPage tabPage2;

		public frmMain.EditStep es;

		private int iDeviceType;

		private int iOperateMode;

		private ToolStripButton toolStripButton1;

		private ToolStripButton toolStripButton2;

		public ArrayList alEdit = new ArrayList();

		private int iFieldSelected;
	}
}
