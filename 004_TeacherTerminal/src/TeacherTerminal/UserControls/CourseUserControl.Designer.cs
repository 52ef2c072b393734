namespace TeacherTerminal.UserControls
{
    partial class CourseUserControl
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CourseUserControl));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.listViewCourse = new TeacherTerminal.Comm.ListViewEx();
            this.CourseID = new System.Windows.Forms.ColumnHeader();
            this.CourseTitle = new System.Windows.Forms.ColumnHeader();
            this.CourseOffline = new System.Windows.Forms.ColumnHeader();
            this.FileOffline = new System.Windows.Forms.ColumnHeader();
            this.CourseStart = new System.Windows.Forms.ColumnHeader();
            this.CoursePreview = new System.Windows.Forms.ColumnHeader();
            this.ilCourse = new System.Windows.Forms.ImageList(this.components);
            this.picbox_next = new System.Windows.Forms.ImageButton();
            this.picbox_prev = new System.Windows.Forms.ImageButton();
            this.ilCustomButton = new System.Windows.Forms.ImageList(this.components);
            this.lblCourseCount = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picbox_next)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picbox_prev)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.Location = new System.Drawing.Point(0, 27);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.listViewCourse);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.picbox_next);
            this.splitContainer1.Panel2.Controls.Add(this.picbox_prev);
            this.splitContainer1.Size = new System.Drawing.Size(865, 551);
            this.splitContainer1.SplitterDistance = 475;
            this.splitContainer1.TabIndex = 1;
            // 
            // listViewCourse
            // 
            this.listViewCourse.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.CourseID,
            this.CourseTitle,
            this.CourseOffline,
            this.FileOffline,
            this.CourseStart,
            this.CoursePreview});
            this.listViewCourse.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewCourse.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.listViewCourse.FullRowSelect = true;
            this.listViewCourse.Location = new System.Drawing.Point(0, 0);
            this.listViewCourse.MultiSelect = false;
            this.listViewCourse.Name = "listViewCourse";
            this.listViewCourse.Size = new System.Drawing.Size(865, 475);
            this.listViewCourse.SmallImageList = this.ilCourse;
            this.listViewCourse.TabIndex = 46;
            this.listViewCourse.UseCompatibleStateImageBehavior = false;
            this.listViewCourse.View = System.Windows.Forms.View.Details;
            // 
            // CourseID
            // 
            this.CourseID.Text = "课程编号";
            this.CourseID.Width = 90;
            // 
            // CourseTitle
            // 
            this.CourseTitle.Text = "课程名称";
            this.CourseTitle.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.CourseTitle.Width = 303;
            // 
            // CourseOffline
            // 
            this.CourseOffline.Text = "习题下载";
            this.CourseOffline.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.CourseOffline.Width = 96;
            // 
            // FileOffline
            // 
            this.FileOffline.Text = "课件下载";
            this.FileOffline.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.FileOffline.Width = 96;
            // 
            // CourseStart
            // 
            this.CourseStart.Text = "开始上课";
            this.CourseStart.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.CourseStart.Width = 96;
            // 
            // CoursePreview
            // 
            this.CoursePreview.Text = "预览试题";
            this.CoursePreview.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.CoursePreview.Width = 96;
            // 
            // ilCourse
            // 
            this.ilCourse.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.ilCourse.ImageSize = new System.Drawing.Size(1, 35);
            this.ilCourse.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // picbox_next
            // 
            this.picbox_next.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.picbox_next.DialogResult = System.Windows.Forms.DialogResult.None;
            this.picbox_next.DownImage = global::TeacherTerminal.Properties.Resources.picbox_next_down;
            this.picbox_next.EnabledImage = global::TeacherTerminal.Properties.Resources.picbox_next2;
            this.picbox_next.HoverImage = global::TeacherTerminal.Properties.Resources.picbox_next1;
            this.picbox_next.Location = new System.Drawing.Point(417, 9);
            this.picbox_next.Name = "picbox_next";
            this.picbox_next.NormalImage = global::TeacherTerminal.Properties.Resources.picbox_next;
            this.picbox_next.Size = new System.Drawing.Size(55, 55);
            this.picbox_next.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picbox_next.TabIndex = 5;
            this.picbox_next.TabStop = false;
            this.picbox_next.Click += new System.EventHandler(this.picbox_next_Click);
            // 
            // picbox_prev
            // 
            this.picbox_prev.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.picbox_prev.DialogResult = System.Windows.Forms.DialogResult.None;
            this.picbox_prev.DownImage = global::TeacherTerminal.Properties.Resources.picbox_prev_down;
            this.picbox_prev.EnabledImage = global::TeacherTerminal.Properties.Resources.picbox_prev2;
            this.picbox_prev.HoverImage = global::TeacherTerminal.Properties.Resources.picbox_prev1;
            this.picbox_prev.Location = new System.Drawing.Point(352, 9);
            this.picbox_prev.Name = "picbox_prev";
            this.picbox_prev.NormalImage = global::TeacherTerminal.Properties.Resources.picbox_prev;
            this.picbox_prev.Size = new System.Drawing.Size(55, 55);
            this.picbox_prev.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picbox_prev.TabIndex = 4;
            this.picbox_prev.TabStop = false;
            this.picbox_prev.Click += new System.EventHandler(this.picbox_prev_Click);
            // 
            // ilCustomButton
            // 
            this.ilCustomButton.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilCustomButton.ImageStream")));
            this.ilCustomButton.TransparentColor = System.Drawing.Color.Transparent;
            this.ilCustomButton.Images.SetKeyName(0, "button.png");
            this.ilCustomButton.Images.SetKeyName(1, "button1.png");
            this.ilCustomButton.Images.SetKeyName(2, "button2.png");
            this.ilCustomButton.Images.SetKeyName(3, "button3.png");
            this.ilCustomButton.Images.SetKeyName(4, "button_enabled.png");
            // 
            // lblCourseCount
            // 
            this.lblCourseCount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCourseCount.Font = new System.Drawing.Font("微软雅黑", 10.25F);
            this.lblCourseCount.Location = new System.Drawing.Point(227, 0);
            this.lblCourseCount.Name = "lblCourseCount";
            this.lblCourseCount.Size = new System.Drawing.Size(330, 24);
            this.lblCourseCount.TabIndex = 2;
            this.lblCourseCount.Text = "0个待授课程";
            this.lblCourseCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // CourseUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblCourseCount);
            this.Controls.Add(this.splitContainer1);
            this.Name = "CourseUserControl";
            this.Size = new System.Drawing.Size(865, 581);
            this.Load += new System.EventHandler(this.CourseUserControl_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picbox_next)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picbox_prev)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ColumnHeader CourseID;
        private System.Windows.Forms.ColumnHeader CourseTitle;
        private System.Windows.Forms.ColumnHeader CourseOffline;
        private System.Windows.Forms.ColumnHeader FileOffline;
        private System.Windows.Forms.ColumnHeader CourseStart;
        private System.Windows.Forms.ColumnHeader CoursePreview;
        private System.Windows.Forms.ImageButton picbox_next;
        private System.Windows.Forms.ImageButton picbox_prev;
        private System.Windows.Forms.ImageList ilCustomButton;
        private System.Windows.Forms.ImageList ilCourse;
        private Comm.ListViewEx listViewCourse;
        private System.Windows.Forms.Label lblCourseCount;
    }
}
