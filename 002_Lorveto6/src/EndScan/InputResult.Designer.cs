namespace Lorveto._6.EndScan
{
    partial class InputResult
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputResult));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.listView2 = new System.Windows.Forms.ListView();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.Label_Marriage = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label_Unit = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label_AGE = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label_Sex = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label_TJNUM = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label_Name = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.项目名称 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.项目结果 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.单位 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.异常标志 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.参考值 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.标本类型 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.项目ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.科室结果ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.button1 = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.listView1 = new System.Windows.Forms.ListView();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.ResultOffice_ID = new System.Windows.Forms.Label();
            this.OfficeName = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.listBox2 = new System.Windows.Forms.ListBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.Muban_add = new System.Windows.Forms.ToolStripMenuItem();
            this.Muban_del = new System.Windows.Forms.ToolStripMenuItem();
            this.button3 = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.listView2);
            this.groupBox1.Location = new System.Drawing.Point(12, 78);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(138, 373);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "科室列表";
            // 
            // listView2
            // 
            this.listView2.Location = new System.Drawing.Point(6, 20);
            this.listView2.Name = "listView2";
            this.listView2.Size = new System.Drawing.Size(126, 347);
            this.listView2.SmallImageList = this.imageList2;
            this.listView2.StateImageList = this.imageList2;
            this.listView2.TabIndex = 1;
            this.listView2.UseCompatibleStateImageBehavior = false;
            this.listView2.View = System.Windows.Forms.View.SmallIcon;
            this.listView2.DoubleClick += new System.EventHandler(this.listView2_DoubleClick);
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "001_blue.jpg");
            this.imageList2.Images.SetKeyName(1, "001_red.jpg");
            this.imageList2.Images.SetKeyName(2, "iphoneicon_029.png");
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.Label_Marriage);
            this.groupBox2.Controls.Add(this.label16);
            this.groupBox2.Controls.Add(this.label_Unit);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.label_AGE);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.label_Sex);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.label_TJNUM);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label_Name);
            this.groupBox2.Location = new System.Drawing.Point(12, 5);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(734, 53);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "体检人员信息";
            // 
            // Label_Marriage
            // 
            this.Label_Marriage.AutoSize = true;
            this.Label_Marriage.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Label_Marriage.Location = new System.Drawing.Point(522, 28);
            this.Label_Marriage.Name = "Label_Marriage";
            this.Label_Marriage.Size = new System.Drawing.Size(41, 12);
            this.Label_Marriage.TabIndex = 13;
            this.Label_Marriage.Text = "婚否：";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(488, 28);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(41, 12);
            this.label16.TabIndex = 12;
            this.label16.Text = "婚否：";
            // 
            // label_Unit
            // 
            this.label_Unit.AutoSize = true;
            this.label_Unit.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_Unit.Location = new System.Drawing.Point(610, 28);
            this.label_Unit.Name = "label_Unit";
            this.label_Unit.Size = new System.Drawing.Size(41, 12);
            this.label_Unit.TabIndex = 11;
            this.label_Unit.Text = "单位：";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(578, 28);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(41, 12);
            this.label14.TabIndex = 10;
            this.label14.Text = "单位：";
            // 
            // label_AGE
            // 
            this.label_AGE.AutoSize = true;
            this.label_AGE.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_AGE.Location = new System.Drawing.Point(441, 28);
            this.label_AGE.Name = "label_AGE";
            this.label_AGE.Size = new System.Drawing.Size(41, 12);
            this.label_AGE.TabIndex = 7;
            this.label_AGE.Text = "年龄：";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(394, 28);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(41, 12);
            this.label10.TabIndex = 6;
            this.label10.Text = "年龄：";
            // 
            // label_Sex
            // 
            this.label_Sex.AutoSize = true;
            this.label_Sex.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_Sex.Location = new System.Drawing.Point(332, 28);
            this.label_Sex.Name = "label_Sex";
            this.label_Sex.Size = new System.Drawing.Size(41, 12);
            this.label_Sex.TabIndex = 5;
            this.label_Sex.Text = "性别：";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(298, 28);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(41, 12);
            this.label8.TabIndex = 4;
            this.label8.Text = "性别：";
            // 
            // label_TJNUM
            // 
            this.label_TJNUM.AutoSize = true;
            this.label_TJNUM.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_TJNUM.Location = new System.Drawing.Point(234, 28);
            this.label_TJNUM.Name = "label_TJNUM";
            this.label_TJNUM.Size = new System.Drawing.Size(29, 12);
            this.label_TJNUM.TabIndex = 3;
            this.label_TJNUM.Text = "0000";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(175, 28);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 2;
            this.label6.Text = "体检号：";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(159, 13);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(10, 38);
            this.label5.TabIndex = 1;
            this.label5.Text = "||||";
            // 
            // label_Name
            // 
            this.label_Name.AutoSize = true;
            this.label_Name.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label_Name.Font = new System.Drawing.Font("黑体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_Name.Location = new System.Drawing.Point(21, 17);
            this.label_Name.Name = "label_Name";
            this.label_Name.Size = new System.Drawing.Size(60, 24);
            this.label_Name.TabIndex = 0;
            this.label_Name.Text = "张三";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.dataGridView1);
            this.groupBox3.Location = new System.Drawing.Point(156, 78);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(590, 373);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "检查信息";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.项目名称,
            this.项目结果,
            this.单位,
            this.异常标志,
            this.参考值,
            this.标本类型,
            this.项目ID,
            this.科室结果ID});
            this.dataGridView1.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridView1.EnableHeadersVisualStyles = false;
            this.dataGridView1.Location = new System.Drawing.Point(6, 20);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(578, 347);
            this.dataGridView1.TabIndex = 0;
            // 
            // 项目名称
            // 
            this.项目名称.DataPropertyName = "_itemname";
            this.项目名称.HeaderText = "项目名称";
            this.项目名称.Name = "项目名称";
            this.项目名称.ReadOnly = true;
            this.项目名称.Width = 120;
            // 
            // 项目结果
            // 
            this.项目结果.DataPropertyName = "_ok_result";
            this.项目结果.HeaderText = "项目结果";
            this.项目结果.Name = "项目结果";
            this.项目结果.Width = 140;
            // 
            // 单位
            // 
            this.单位.DataPropertyName = "_value_unit";
            this.单位.HeaderText = "单位";
            this.单位.Name = "单位";
            this.单位.ReadOnly = true;
            this.单位.Width = 60;
            // 
            // 异常标志
            // 
            this.异常标志.DataPropertyName = "_yichang";
            this.异常标志.HeaderText = "异常标志";
            this.异常标志.Name = "异常标志";
            this.异常标志.ReadOnly = true;
            this.异常标志.Width = 80;
            // 
            // 参考值
            // 
            this.参考值.DataPropertyName = "_cankao";
            this.参考值.HeaderText = "参考值";
            this.参考值.Name = "参考值";
            this.参考值.ReadOnly = true;
            this.参考值.Width = 80;
            // 
            // 标本类型
            // 
            this.标本类型.DataPropertyName = "_result_type";
            this.标本类型.HeaderText = "标本类型";
            this.标本类型.Name = "标本类型";
            this.标本类型.ReadOnly = true;
            // 
            // 项目ID
            // 
            this.项目ID.DataPropertyName = "_itemid";
            this.项目ID.HeaderText = "项目ID";
            this.项目ID.Name = "项目ID";
            this.项目ID.ReadOnly = true;
            this.项目ID.Visible = false;
            // 
            // 科室结果ID
            // 
            this.科室结果ID.DataPropertyName = "_result_office_id";
            this.科室结果ID.HeaderText = "科室结果ID";
            this.科室结果ID.Name = "科室结果ID";
            this.科室结果ID.ReadOnly = true;
            this.科室结果ID.Visible = false;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(764, 223);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 63);
            this.button1.TabIndex = 2;
            this.button1.Text = "保  存";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(248, 457);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(403, 125);
            this.textBox1.TabIndex = 3;
            this.textBox1.DoubleClick += new System.EventHandler(this.textBox1_DoubleClick);
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.ButtonShadow;
            this.label1.Location = new System.Drawing.Point(221, 457);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(21, 76);
            this.label1.TabIndex = 4;
            this.label1.Text = "小结和建议";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.SystemColors.ButtonShadow;
            this.label2.Location = new System.Drawing.Point(12, 460);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(19, 76);
            this.label2.TabIndex = 5;
            this.label2.Text = "确诊病种";
            // 
            // listView1
            // 
            this.listView1.Location = new System.Drawing.Point(37, 497);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(159, 85);
            this.listView1.TabIndex = 6;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.List;
            this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(96, 470);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(100, 21);
            this.textBox2.TabIndex = 7;
            this.textBox2.TextChanged += new System.EventHandler(this.textBox2_TextChanged);
            this.textBox2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox2_KeyDown);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(37, 469);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 25);
            this.label3.TabIndex = 0;
            this.label3.Text = "录入新病种简码";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ResultOffice_ID
            // 
            this.ResultOffice_ID.AutoSize = true;
            this.ResultOffice_ID.Location = new System.Drawing.Point(750, 98);
            this.ResultOffice_ID.Name = "ResultOffice_ID";
            this.ResultOffice_ID.Size = new System.Drawing.Size(95, 12);
            this.ResultOffice_ID.TabIndex = 8;
            this.ResultOffice_ID.Text = "ResultOffice_ID";
            this.ResultOffice_ID.Visible = false;
            // 
            // OfficeName
            // 
            this.OfficeName.AutoSize = true;
            this.OfficeName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.OfficeName.Font = new System.Drawing.Font("黑体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.OfficeName.Location = new System.Drawing.Point(752, 18);
            this.OfficeName.Name = "OfficeName";
            this.OfficeName.Size = new System.Drawing.Size(51, 22);
            this.OfficeName.TabIndex = 9;
            this.OfficeName.Text = "外科";
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(764, 292);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 63);
            this.button2.TabIndex = 10;
            this.button2.Text = "修 改";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Visible = false;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // listBox1
            // 
            this.listBox1.FormattingEnabled = true;
            this.listBox1.ItemHeight = 12;
            this.listBox1.Location = new System.Drawing.Point(96, 497);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(226, 76);
            this.listBox1.TabIndex = 11;
            this.listBox1.Visible = false;
            this.listBox1.DoubleClick += new System.EventHandler(this.listBox1_DoubleClick);
            this.listBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.listBox1_KeyPress);
            this.listBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listBox1_KeyDown);
            // 
            // listBox2
            // 
            this.listBox2.ContextMenuStrip = this.contextMenuStrip1;
            this.listBox2.FormattingEnabled = true;
            this.listBox2.ItemHeight = 12;
            this.listBox2.Location = new System.Drawing.Point(657, 458);
            this.listBox2.Name = "listBox2";
            this.listBox2.Size = new System.Drawing.Size(182, 124);
            this.listBox2.TabIndex = 12;
            this.listBox2.DoubleClick += new System.EventHandler(this.listBox2_DoubleClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Muban_add,
            this.Muban_del});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(227, 48);
            this.contextMenuStrip1.Text = "模板操作";
            // 
            // Muban_add
            // 
            this.Muban_add.Name = "Muban_add";
            this.Muban_add.Size = new System.Drawing.Size(226, 22);
            this.Muban_add.Text = "将小结中的内容增加为新模板";
            this.Muban_add.Click += new System.EventHandler(this.Muban_add_Click);
            // 
            // Muban_del
            // 
            this.Muban_del.Name = "Muban_del";
            this.Muban_del.Size = new System.Drawing.Size(226, 22);
            this.Muban_del.Text = "删除选定的模板项";
            this.Muban_del.Click += new System.EventHandler(this.Muban_del_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(764, 372);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(75, 63);
            this.button3.TabIndex = 14;
            this.button3.Text = "关 闭";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // InputResult
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(851, 594);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.listBox2);
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.ResultOffice_ID);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.OfficeName);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "InputResult";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "录入结果";
            this.Load += new System.EventHandler(this.InputResult_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.ListView listView2;
        private System.Windows.Forms.Label label_Name;
        private System.Windows.Forms.Label Label_Marriage;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label_Unit;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label_AGE;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label_Sex;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label_TJNUM;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ImageList imageList2;
        private System.Windows.Forms.DataGridViewTextBoxColumn 项目名称;
        private System.Windows.Forms.DataGridViewTextBoxColumn 项目结果;
        private System.Windows.Forms.DataGridViewTextBoxColumn 单位;
        private System.Windows.Forms.DataGridViewTextBoxColumn 异常标志;
        private System.Windows.Forms.DataGridViewTextBoxColumn 参考值;
        private System.Windows.Forms.DataGridViewTextBoxColumn 标本类型;
        private System.Windows.Forms.DataGridViewTextBoxColumn 项目ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn 科室结果ID;
        private System.Windows.Forms.Label ResultOffice_ID;
        private System.Windows.Forms.Label OfficeName;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.ListBox listBox2;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem Muban_add;
        private System.Windows.Forms.ToolStripMenuItem Muban_del;
        private System.Windows.Forms.Button button3;
    }
}
