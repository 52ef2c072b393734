namespace TeacherTerminal {
    partial class ExerciseWindow {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExerciseWindow));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.plAR = new System.Windows.Forms.Panel();
            this.arContainer = new TeacherTerminal.Comm.ARLib.ARContainer();
            this.skinPanel_title = new System.Windows.Forms.Panel();
            this.lblTJ = new System.Windows.Forms.Label();
            this.btn_QuizReport = new System.Windows.Forms.ImageButton();
            this.btnSelect2 = new System.Windows.Forms.ImageButton();
            this.btnSelect3 = new System.Windows.Forms.ImageButton();
            this.btnSelect1 = new System.Windows.Forms.ImageButton();
            this.pic_title_logo = new System.Windows.Forms.PictureBox();
            this.labelInfo = new System.Windows.Forms.Label();
            this.skinSplitContainer_content = new TeacherTerminal.Comm.SplitContainerEx();
            this.listViewStudent = new TeacherTerminal.Comm.ListViewEx();
            this.StudentID = new System.Windows.Forms.ColumnHeader();
            this.StudentName = new System.Windows.Forms.ColumnHeader();
            this.StudentLogin = new System.Windows.Forms.ColumnHeader();
            this.StudentAnswer = new System.Windows.Forms.ColumnHeader();
            this.StudentKeyTime = new System.Windows.Forms.ColumnHeader();
            this.pbZoomOut = new System.Windows.Forms.ImageButton();
            this.pbZoomIn = new System.Windows.Forms.ImageButton();
            this.lblzoom = new System.Windows.Forms.Label();
            this.split_browser = new System.Windows.Forms.SplitContainer();
            this.btnShowAnswer = new System.Windows.Forms.ImageButton();
            this.btnNext = new System.Windows.Forms.ImageButton();
            this.btnLast = new System.Windows.Forms.ImageButton();
            this.btnRight = new System.Windows.Forms.ImageButton();
            this.btnStop = new System.Windows.Forms.ImageButton();
            this.plAR.SuspendLayout();
            this.skinPanel_title.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btn_QuizReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelect2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelect3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelect1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_title_logo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.skinSplitContainer_content)).BeginInit();
            this.skinSplitContainer_content.Panel1.SuspendLayout();
            this.skinSplitContainer_content.Panel2.SuspendLayout();
            this.skinSplitContainer_content.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbZoomOut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbZoomIn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.split_browser)).BeginInit();
            this.split_browser.Panel2.SuspendLayout();
            this.split_browser.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnShowAnswer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNext)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLast)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnStop)).BeginInit();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(32, 32);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // plAR
            // 
            this.plAR.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.plAR.BackColor = System.Drawing.Color.White;
            this.plAR.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.plAR.Controls.Add(this.arContainer);
            this.plAR.Location = new System.Drawing.Point(322, 470);
            this.plAR.Name = "plAR";
            this.plAR.Size = new System.Drawing.Size(761, 100);
            this.plAR.TabIndex = 0;
            this.plAR.Visible = false;
            // 
            // arContainer
            // 
            this.arContainer.BackColor = System.Drawing.Color.White;
            this.arContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.arContainer.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.arContainer.Location = new System.Drawing.Point(0, 0);
            this.arContainer.Margin = new System.Windows.Forms.Padding(6);
            this.arContainer.Name = "arContainer";
            this.arContainer.Size = new System.Drawing.Size(759, 98);
            this.arContainer.TabIndex = 0;
            // 
            // skinPanel_title
            // 
            this.skinPanel_title.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.skinPanel_title.BackColor = System.Drawing.Color.Transparent;
            this.skinPanel_title.Controls.Add(this.lblTJ);
            this.skinPanel_title.Controls.Add(this.btn_QuizReport);
            this.skinPanel_title.Controls.Add(this.btnSelect2);
            this.skinPanel_title.Controls.Add(this.btnSelect3);
            this.skinPanel_title.Controls.Add(this.btnSelect1);
            this.skinPanel_title.Controls.Add(this.pic_title_logo);
            this.skinPanel_title.Controls.Add(this.labelInfo);
            this.skinPanel_title.Location = new System.Drawing.Point(0, 0);
            this.skinPanel_title.Name = "skinPanel_title";
            this.skinPanel_title.Size = new System.Drawing.Size(1106, 80);
            this.skinPanel_title.TabIndex = 4;
            // 
            // lblTJ
            // 
            this.lblTJ.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTJ.AutoSize = true;
            this.lblTJ.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.lblTJ.Location = new System.Drawing.Point(368, 28);
            this.lblTJ.Name = "lblTJ";
            this.lblTJ.Size = new System.Drawing.Size(183, 22);
            this.lblTJ.TabIndex = 27;
            this.lblTJ.Text = "试题：0/0 已作答：0/0";
            // 
            // btn_QuizReport
            // 
            this.btn_QuizReport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_QuizReport.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btn_QuizReport.DownImage = global::TeacherTerminal.Properties.Resources.button_quzireport_down;
            this.btn_QuizReport.EnabledImage = global::TeacherTerminal.Properties.Resources.button_quzireport_enabled;
            this.btn_QuizReport.HoverImage = global::TeacherTerminal.Properties.Resources.button_quzireport_move;
            this.btn_QuizReport.Location = new System.Drawing.Point(981, 20);
            this.btn_QuizReport.Name = "btn_QuizReport";
            this.btn_QuizReport.NormalImage = global::TeacherTerminal.Properties.Resources.button_quzireport;
            this.btn_QuizReport.Size = new System.Drawing.Size(112, 36);
            this.btn_QuizReport.TabIndex = 26;
            this.btn_QuizReport.TabStop = false;
            this.btn_QuizReport.Tag = "能力拓展";
            this.btn_QuizReport.Click += new System.EventHandler(this.btn_QuizReport_Click);
            // 
            // btnSelect2
            // 
            this.btnSelect2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelect2.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSelect2.DownImage = global::TeacherTerminal.Properties.Resources.button_Abilityexpand_down;
            this.btnSelect2.EnabledImage = global::TeacherTerminal.Properties.Resources.button_Abilityexpand_enabled;
            this.btnSelect2.HoverImage = global::TeacherTerminal.Properties.Resources.button_Abilityexpand_move;
            this.btnSelect2.Location = new System.Drawing.Point(850, 14);
            this.btnSelect2.Name = "btnSelect2";
            this.btnSelect2.NormalImage = global::TeacherTerminal.Properties.Resources.button_Abilityexpand;
            this.btnSelect2.Size = new System.Drawing.Size(122, 46);
            this.btnSelect2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.btnSelect2.TabIndex = 23;
            this.btnSelect2.TabStop = false;
            this.btnSelect2.Tag = "能力拓展";
            this.btnSelect2.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // btnSelect3
            // 
            this.btnSelect3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelect3.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSelect3.DownImage = global::TeacherTerminal.Properties.Resources.button_Knowledgeapplication_dwon;
            this.btnSelect3.EnabledImage = global::TeacherTerminal.Properties.Resources.button_Knowledgeapplication_enabled;
            this.btnSelect3.HoverImage = global::TeacherTerminal.Properties.Resources.button_Knowledgeapplication_move;
            this.btnSelect3.Location = new System.Drawing.Point(717, 14);
            this.btnSelect3.Name = "btnSelect3";
            this.btnSelect3.NormalImage = global::TeacherTerminal.Properties.Resources.button_Knowledgeapplication;
            this.btnSelect3.Size = new System.Drawing.Size(122, 46);
            this.btnSelect3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.btnSelect3.TabIndex = 24;
            this.btnSelect3.TabStop = false;
            this.btnSelect3.Tag = "知识应用";
            this.btnSelect3.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // btnSelect1
            // 
            this.btnSelect1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelect1.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSelect1.DownImage = global::TeacherTerminal.Properties.Resources.button_basicconcept_down;
            this.btnSelect1.EnabledImage = global::TeacherTerminal.Properties.Resources.button_basicconcept_enabled;
            this.btnSelect1.HoverImage = global::TeacherTerminal.Properties.Resources.button_basicconcept_move;
            this.btnSelect1.Location = new System.Drawing.Point(584, 14);
            this.btnSelect1.Name = "btnSelect1";
            this.btnSelect1.NormalImage = global::TeacherTerminal.Properties.Resources.button_basicconcept;
            this.btnSelect1.Size = new System.Drawing.Size(122, 46);
            this.btnSelect1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.btnSelect1.TabIndex = 22;
            this.btnSelect1.TabStop = false;
            this.btnSelect1.Tag = "基本概念";
            this.btnSelect1.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // pic_title_logo
            // 
            this.pic_title_logo.BackColor = System.Drawing.Color.Transparent;
            this.pic_title_logo.Image = global::TeacherTerminal.Properties.Resources.Exerciselog;
            this.pic_title_logo.Location = new System.Drawing.Point(13, 21);
            this.pic_title_logo.Name = "pic_title_logo";
            this.pic_title_logo.Size = new System.Drawing.Size(45, 45);
            this.pic_title_logo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pic_title_logo.TabIndex = 11;
            this.pic_title_logo.TabStop = false;
            // 
            // labelInfo
            // 
            this.labelInfo.AutoSize = true;
            this.labelInfo.BackColor = System.Drawing.Color.Transparent;
            this.labelInfo.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.labelInfo.Location = new System.Drawing.Point(64, 28);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(96, 28);
            this.labelInfo.TabIndex = 9;
            this.labelInfo.Text = "课堂练习";
            // 
            // skinSplitContainer_content
            // 
            this.skinSplitContainer_content.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.skinSplitContainer_content.BackColor = System.Drawing.SystemColors.Control;
            this.skinSplitContainer_content.Cursor = System.Windows.Forms.Cursors.Default;
            this.skinSplitContainer_content.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.skinSplitContainer_content.Location = new System.Drawing.Point(0, 80);
            this.skinSplitContainer_content.Name = "skinSplitContainer_content";
            // 
            // skinSplitContainer_content.Panel1
            // 
            this.skinSplitContainer_content.Panel1.Controls.Add(this.listViewStudent);
            this.skinSplitContainer_content.Panel1MinSize = 0;
            // 
            // skinSplitContainer_content.Panel2
            // 
            this.skinSplitContainer_content.Panel2.Controls.Add(this.pbZoomOut);
            this.skinSplitContainer_content.Panel2.Controls.Add(this.pbZoomIn);
            this.skinSplitContainer_content.Panel2.Controls.Add(this.lblzoom);
            this.skinSplitContainer_content.Panel2.Controls.Add(this.split_browser);
            this.skinSplitContainer_content.Panel2MinSize = 0;
            this.skinSplitContainer_content.Size = new System.Drawing.Size(1106, 575);
            this.skinSplitContainer_content.SplitterDistance = 310;
            this.skinSplitContainer_content.SplitterWidth = 9;
            this.skinSplitContainer_content.TabIndex = 5;
            // 
            // listViewStudent
            // 
            this.listViewStudent.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.StudentID,
            this.StudentName,
            this.StudentLogin,
            this.StudentAnswer,
            this.StudentKeyTime});
            this.listViewStudent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewStudent.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.listViewStudent.FullRowSelect = true;
            this.listViewStudent.Location = new System.Drawing.Point(0, 0);
            this.listViewStudent.MultiSelect = false;
            this.listViewStudent.Name = "listViewStudent";
            this.listViewStudent.Size = new System.Drawing.Size(310, 575);
            this.listViewStudent.SmallImageList = this.imageList1;
            this.listViewStudent.TabIndex = 0;
            this.listViewStudent.UseCompatibleStateImageBehavior = false;
            this.listViewStudent.View = System.Windows.Forms.View.Details;
            this.listViewStudent.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewStudent_ColumnClick);
            // 
            // StudentID
            // 
            this.StudentID.Text = "学号";
            this.StudentID.Width = 0;
            // 
            // StudentName
            // 
            this.StudentName.Text = "姓名";
            this.StudentName.Width = 100;
            // 
            // StudentLogin
            // 
            this.StudentLogin.Text = "状态 ";
            this.StudentLogin.Width = 66;
            // 
            // StudentAnswer
            // 
            this.StudentAnswer.Text = "答案";
            // 
            // StudentKeyTime
            // 
            this.StudentKeyTime.Text = "耗时";
            // 
            // pbZoomOut
            // 
            this.pbZoomOut.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pbZoomOut.BackColor = System.Drawing.Color.White;
            this.pbZoomOut.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbZoomOut.DialogResult = System.Windows.Forms.DialogResult.None;
            this.pbZoomOut.DownImage = global::TeacherTerminal.Properties.Resources.ZoomOut_down_;
            this.pbZoomOut.Enabled = false;
            this.pbZoomOut.EnabledImage = null;
            this.pbZoomOut.HoverImage = null;
            this.pbZoomOut.Location = new System.Drawing.Point(602, 15);
            this.pbZoomOut.Name = "pbZoomOut";
            this.pbZoomOut.NormalImage = ((System.Drawing.Image)(resources.GetObject("pbZoomOut.NormalImage")));
            this.pbZoomOut.Size = new System.Drawing.Size(22, 22);
            this.pbZoomOut.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbZoomOut.TabIndex = 2;
            this.pbZoomOut.TabStop = false;
            this.pbZoomOut.Click += new System.EventHandler(this.pbZoomOut_Click);
            // 
            // pbZoomIn
            // 
            this.pbZoomIn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pbZoomIn.BackColor = System.Drawing.Color.White;
            this.pbZoomIn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbZoomIn.DialogResult = System.Windows.Forms.DialogResult.None;
            this.pbZoomIn.DownImage = global::TeacherTerminal.Properties.Resources.ZoomIn_down;
            this.pbZoomIn.Enabled = false;
            this.pbZoomIn.EnabledImage = null;
            this.pbZoomIn.HoverImage = null;
            this.pbZoomIn.Location = new System.Drawing.Point(551, 15);
            this.pbZoomIn.Name = "pbZoomIn";
            this.pbZoomIn.NormalImage = ((System.Drawing.Image)(resources.GetObject("pbZoomIn.NormalImage")));
            this.pbZoomIn.Size = new System.Drawing.Size(22, 22);
            this.pbZoomIn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbZoomIn.TabIndex = 1;
            this.pbZoomIn.TabStop = false;
            this.pbZoomIn.Click += new System.EventHandler(this.pbZoomIn_Click);
            // 
            // lblzoom
            // 
            this.lblzoom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblzoom.AutoSize = true;
            this.lblzoom.BackColor = System.Drawing.Color.White;
            this.lblzoom.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblzoom.Location = new System.Drawing.Point(572, 19);
            this.lblzoom.Name = "lblzoom";
            this.lblzoom.Size = new System.Drawing.Size(26, 12);
            this.lblzoom.TabIndex = 6;
            this.lblzoom.Text = "1.0";
            this.lblzoom.Visible = false;
            // 
            // split_browser
            // 
            this.split_browser.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.split_browser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.split_browser.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.split_browser.Location = new System.Drawing.Point(0, 0);
            this.split_browser.Name = "split_browser";
            this.split_browser.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // split_browser.Panel1
            // 
            this.split_browser.Panel1.BackColor = System.Drawing.Color.White;
            this.split_browser.Panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.split_browser_Panel1_Paint);
            // 
            // split_browser.Panel2
            // 
            this.split_browser.Panel2.Controls.Add(this.btnShowAnswer);
            this.split_browser.Panel2.Controls.Add(this.btnNext);
            this.split_browser.Panel2.Controls.Add(this.btnLast);
            this.split_browser.Panel2.Controls.Add(this.btnRight);
            this.split_browser.Panel2.Controls.Add(this.btnStop);
            this.split_browser.Panel2MinSize = 80;
            this.split_browser.Size = new System.Drawing.Size(787, 575);
            this.split_browser.SplitterDistance = 492;
            this.split_browser.TabIndex = 0;
            // 
            // btnShowAnswer
            // 
            this.btnShowAnswer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnShowAnswer.BackColor = System.Drawing.Color.Transparent;
            this.btnShowAnswer.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnShowAnswer.DownImage = null;
            this.btnShowAnswer.EnabledImage = null;
            this.btnShowAnswer.Font = new System.Drawing.Font("宋体", 11F);
            this.btnShowAnswer.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(189)))), ((int)(((byte)(95)))));
            this.btnShowAnswer.HoverImage = null;
            this.btnShowAnswer.Location = new System.Drawing.Point(109, 16);
            this.btnShowAnswer.Name = "btnShowAnswer";
            this.btnShowAnswer.NormalImage = global::TeacherTerminal.Properties.Resources.Exercise_Show_answer;
            this.btnShowAnswer.Size = new System.Drawing.Size(122, 46);
            this.btnShowAnswer.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btnShowAnswer.TabIndex = 29;
            this.btnShowAnswer.TabStop = false;
            this.btnShowAnswer.Click += new System.EventHandler(this.btnShowAnswer_Click);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNext.BackColor = System.Drawing.Color.Transparent;
            this.btnNext.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnNext.DownImage = global::TeacherTerminal.Properties.Resources.Exercise_Next_down;
            this.btnNext.EnabledImage = global::TeacherTerminal.Properties.Resources.Exercise_Next_enabled;
            this.btnNext.Font = new System.Drawing.Font("宋体", 11F);
            this.btnNext.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(189)))), ((int)(((byte)(95)))));
            this.btnNext.HoverImage = global::TeacherTerminal.Properties.Resources.Exercise_Next_move;
            this.btnNext.Location = new System.Drawing.Point(647, 16);
            this.btnNext.Name = "btnNext";
            this.btnNext.NormalImage = global::TeacherTerminal.Properties.Resources.Exercise_Next;
            this.btnNext.Size = new System.Drawing.Size(122, 46);
            this.btnNext.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btnNext.TabIndex = 28;
            this.btnNext.TabStop = false;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnLast
            // 
            this.btnLast.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLast.BackColor = System.Drawing.Color.Transparent;
            this.btnLast.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnLast.DownImage = global::TeacherTerminal.Properties.Resources.Exercise_Last_down;
            this.btnLast.EnabledImage = global::TeacherTerminal.Properties.Resources.Exercise_Last_enabled;
            this.btnLast.Font = new System.Drawing.Font("宋体", 11F);
            this.btnLast.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(189)))), ((int)(((byte)(95)))));
            this.btnLast.HoverImage = global::TeacherTerminal.Properties.Resources.Exercise_Last_move;
            this.btnLast.Location = new System.Drawing.Point(513, 16);
            this.btnLast.Name = "btnLast";
            this.btnLast.NormalImage = global::TeacherTerminal.Properties.Resources.Exercise_Last;
            this.btnLast.Size = new System.Drawing.Size(122, 46);
            this.btnLast.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btnLast.TabIndex = 27;
            this.btnLast.TabStop = false;
            this.btnLast.Click += new System.EventHandler(this.btnLast_Click);
            // 
            // btnRight
            // 
            this.btnRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRight.BackColor = System.Drawing.Color.Transparent;
            this.btnRight.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnRight.DownImage = global::TeacherTerminal.Properties.Resources.Exercise_Right_down;
            this.btnRight.Enabled = false;
            this.btnRight.EnabledImage = global::TeacherTerminal.Properties.Resources.Exercise_Right_enabled;
            this.btnRight.Font = new System.Drawing.Font("宋体", 11F);
            this.btnRight.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(189)))), ((int)(((byte)(95)))));
            this.btnRight.HoverImage = global::TeacherTerminal.Properties.Resources.Exercise_Right_move;
            this.btnRight.Location = new System.Drawing.Point(378, 16);
            this.btnRight.Name = "btnRight";
            this.btnRight.NormalImage = global::TeacherTerminal.Properties.Resources.Exercise_Right;
            this.btnRight.Size = new System.Drawing.Size(122, 46);
            this.btnRight.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btnRight.TabIndex = 26;
            this.btnRight.TabStop = false;
            this.btnRight.Click += new System.EventHandler(this.btnRight_Click);
            // 
            // btnStop
            // 
            this.btnStop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStop.BackColor = System.Drawing.Color.Transparent;
            this.btnStop.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnStop.DownImage = global::TeacherTerminal.Properties.Resources.Exercise_Stop_down;
            this.btnStop.Enabled = false;
            this.btnStop.EnabledImage = global::TeacherTerminal.Properties.Resources.Exercise_Stop_enabled;
            this.btnStop.Font = new System.Drawing.Font("宋体", 11F);
            this.btnStop.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(189)))), ((int)(((byte)(95)))));
            this.btnStop.HoverImage = global::TeacherTerminal.Properties.Resources.Exercise_Stop_move;
            this.btnStop.Location = new System.Drawing.Point(244, 16);
            this.btnStop.Name = "btnStop";
            this.btnStop.NormalImage = global::TeacherTerminal.Properties.Resources.Exercise_Stop;
            this.btnStop.Size = new System.Drawing.Size(122, 46);
            this.btnStop.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btnStop.TabIndex = 25;
            this.btnStop.TabStop = false;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // ExerciseWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1106, 651);
            this.Controls.Add(this.plAR);
            this.Controls.Add(this.skinPanel_title);
            this.Controls.Add(this.skinSplitContainer_content);
            this.Name = "ExerciseWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ExerciseWindow";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Activated += new System.EventHandler(this.ExerciseWindow_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ExerciseWindow_FormClosed);
            this.Load += new System.EventHandler(this.ExerciseWindow_Load);
            this.Shown += new System.EventHandler(this.ExerciseWindow_Shown);
            this.plAR.ResumeLayout(false);
            this.skinPanel_title.ResumeLayout(false);
            this.skinPanel_title.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btn_QuizReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelect2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelect3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelect1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_title_logo)).EndInit();
            this.skinSplitContainer_content.Panel1.ResumeLayout(false);
            this.skinSplitContainer_content.Panel2.ResumeLayout(false);
            this.skinSplitContainer_content.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.skinSplitContainer_content)).EndInit();
            this.skinSplitContainer_content.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbZoomOut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbZoomIn)).EndInit();
            this.split_browser.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.split_browser)).EndInit();
            this.split_browser.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnShowAnswer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNext)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLast)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnStop)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel skinPanel_title;
        private System.Windows.Forms.PictureBox pic_title_logo;
        private System.Windows.Forms.Label labelInfo;
        private Comm.SplitContainerEx skinSplitContainer_content;
        private System.Windows.Forms.SplitContainer split_browser;
        private Comm.ListViewEx listViewStudent;
        private System.Windows.Forms.ColumnHeader StudentID;
        private System.Windows.Forms.ColumnHeader StudentName;
        private System.Windows.Forms.ColumnHeader StudentLogin;
        private System.Windows.Forms.ColumnHeader StudentAnswer;
        private System.Windows.Forms.ColumnHeader StudentKeyTime;
        private System.Windows.Forms.ImageButton pbZoomIn;
        private System.Windows.Forms.ImageButton pbZoomOut;
        private System.Windows.Forms.ImageButton btnRight;
        private System.Windows.Forms.ImageButton btnStop;
        private System.Windows.Forms.ImageButton btnNext;
        private System.Windows.Forms.ImageButton btnLast;
        private System.Windows.Forms.ImageButton btnShowAnswer;
        private System.Windows.Forms.Panel plAR;
        private Comm.ARLib.ARContainer arContainer;
        private System.Windows.Forms.Label lblzoom;
        private System.Windows.Forms.ImageButton btnSelect3;
        private System.Windows.Forms.ImageButton btnSelect2;
        private System.Windows.Forms.ImageButton btnSelect1;
        private System.Windows.Forms.Label lblTJ;
        private System.Windows.Forms.ImageButton btn_QuizReport;
        private System.Windows.Forms.ImageList imageList1;
    }
}
