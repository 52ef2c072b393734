using TeacherTerminal.Properties;
using TeacherTerminal.Comm;

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TeacherTerminal
{
    partial class TeachWindow
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.imageListCourseWare = new System.Windows.Forms.ImageList(this.components);
            this.skinPanel_title = new System.Windows.Forms.Panel();
            this.lblInfo = new System.Windows.Forms.Label();
            this.pic_button_split = new System.Windows.Forms.PictureBox();
            this.btn_device = new System.Windows.Forms.ImageButton();
            this.buttonFullScreen = new System.Windows.Forms.ImageButton();
            this.buttonExercises = new System.Windows.Forms.ImageButton();
            this.pic_title_logo = new System.Windows.Forms.PictureBox();
            this.labelInfo = new System.Windows.Forms.Label();
            this.skinSplitContainer1 = new TeacherTerminal.Comm.SplitContainerEx();
            this.listViewStudent = new TeacherTerminal.Comm.ListViewEx();
            this.StudentID = new System.Windows.Forms.ColumnHeader();
            this.StudentName = new System.Windows.Forms.ColumnHeader();
            this.StudentLogin = new System.Windows.Forms.ColumnHeader();
            this.listViewCourseWare = new System.Windows.Forms.ListView();
            this.FileName = new System.Windows.Forms.ColumnHeader();
            this.CourseWareUrl = new System.Windows.Forms.ColumnHeader();
            this.skinPanel_title.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_button_split)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_device)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonFullScreen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonExercises)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_title_logo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.skinSplitContainer1)).BeginInit();
            this.skinSplitContainer1.Panel1.SuspendLayout();
            this.skinSplitContainer1.Panel2.SuspendLayout();
            this.skinSplitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageListCourseWare
            // 
            this.imageListCourseWare.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListCourseWare.ImageSize = new System.Drawing.Size(32, 32);
            this.imageListCourseWare.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // skinPanel_title
            // 
            this.skinPanel_title.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.skinPanel_title.BackColor = System.Drawing.Color.Transparent;
            this.skinPanel_title.Controls.Add(this.lblInfo);
            this.skinPanel_title.Controls.Add(this.pic_button_split);
            this.skinPanel_title.Controls.Add(this.btn_device);
            this.skinPanel_title.Controls.Add(this.buttonFullScreen);
            this.skinPanel_title.Controls.Add(this.buttonExercises);
            this.skinPanel_title.Controls.Add(this.pic_title_logo);
            this.skinPanel_title.Controls.Add(this.labelInfo);
            this.skinPanel_title.Location = new System.Drawing.Point(0, 0);
            this.skinPanel_title.Name = "skinPanel_title";
            this.skinPanel_title.Size = new System.Drawing.Size(1008, 80);
            this.skinPanel_title.TabIndex = 2;
            // 
            // lblInfo
            // 
            this.lblInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblInfo.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lblInfo.Location = new System.Drawing.Point(203, 9);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(430, 68);
            this.lblInfo.TabIndex = 1;
            this.lblInfo.Text = "小提示：PPT课件可直接双击打开播放，使用遥控器上下键控制PPT翻页(需连接基站、系统安装Microsoft Office软件);" +
    "\n             如遇PPT直接播放不正常情况，请单击选中文件后点击右上方查看课件按钮，调用系统软件打开PPT。";
            this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pic_button_split
            // 
            this.pic_button_split.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pic_button_split.Image = global::TeacherTerminal.Properties.Resources.top_line1;
            this.pic_button_split.Location = new System.Drawing.Point(891, 26);
            this.pic_button_split.Name = "pic_button_split";
            this.pic_button_split.Size = new System.Drawing.Size(1, 32);
            this.pic_button_split.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pic_button_split.TabIndex = 27;
            this.pic_button_split.TabStop = false;
            // 
            // btn_device
            // 
            this.btn_device.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_device.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btn_device.DownImage = global::TeacherTerminal.Properties.Resources.Sign_down;
            this.btn_device.EnabledImage = global::TeacherTerminal.Properties.Resources.sign_disable;
            this.btn_device.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.btn_device.HoverImage = global::TeacherTerminal.Properties.Resources.Sign_move;
            this.btn_device.Location = new System.Drawing.Point(900, 19);
            this.btn_device.Name = "btn_device";
            this.btn_device.NormalImage = global::TeacherTerminal.Properties.Resources.Sign;
            this.btn_device.Size = new System.Drawing.Size(92, 46);
            this.btn_device.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.btn_device.TabIndex = 26;
            this.btn_device.TabStop = false;
            this.btn_device.Click += new System.EventHandler(this.btn_device_Click);
            // 
            // buttonFullScreen
            // 
            this.buttonFullScreen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonFullScreen.BackColor = System.Drawing.Color.Transparent;
            this.buttonFullScreen.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonFullScreen.DownImage = global::TeacherTerminal.Properties.Resources.button_fullscreen_down;
            this.buttonFullScreen.EnabledImage = global::TeacherTerminal.Properties.Resources.button_fullscreen_Enabled;
            this.buttonFullScreen.ForeColor = System.Drawing.Color.White;
            this.buttonFullScreen.HoverImage = global::TeacherTerminal.Properties.Resources.button_fullscreen_move;
            this.buttonFullScreen.Location = new System.Drawing.Point(765, 21);
            this.buttonFullScreen.Name = "buttonFullScreen";
            this.buttonFullScreen.NormalImage = global::TeacherTerminal.Properties.Resources.button_fullscreen;
            this.buttonFullScreen.Size = new System.Drawing.Size(116, 40);
            this.buttonFullScreen.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.buttonFullScreen.TabIndex = 24;
            this.buttonFullScreen.TabStop = false;
            this.buttonFullScreen.Click += new System.EventHandler(this.buttonFullScreen_Click);
            // 
            // buttonExercises
            // 
            this.buttonExercises.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonExercises.BackColor = System.Drawing.Color.Transparent;
            this.buttonExercises.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonExercises.DownImage = global::TeacherTerminal.Properties.Resources.exercises_down;
            this.buttonExercises.EnabledImage = null;
            this.buttonExercises.ForeColor = System.Drawing.Color.White;
            this.buttonExercises.HoverImage = global::TeacherTerminal.Properties.Resources.exercises_move;
            this.buttonExercises.Location = new System.Drawing.Point(639, 21);
            this.buttonExercises.Name = "buttonExercises";
            this.buttonExercises.NormalImage = global::TeacherTerminal.Properties.Resources.exercises;
            this.buttonExercises.Size = new System.Drawing.Size(116, 40);
            this.buttonExercises.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.buttonExercises.TabIndex = 23;
            this.buttonExercises.TabStop = false;
            this.buttonExercises.Click += new System.EventHandler(this.buttonExercises_Click);
            // 
            // pic_title_logo
            // 
            this.pic_title_logo.BackColor = System.Drawing.Color.Transparent;
            this.pic_title_logo.Image = global::TeacherTerminal.Properties.Resources.teachwindowico;
            this.pic_title_logo.Location = new System.Drawing.Point(12, 19);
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
            this.labelInfo.Location = new System.Drawing.Point(62, 28);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(96, 28);
            this.labelInfo.TabIndex = 9;
            this.labelInfo.Text = "教师上课";
            // 
            // skinSplitContainer1
            // 
            this.skinSplitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.skinSplitContainer1.BackColor = System.Drawing.SystemColors.Control;
            this.skinSplitContainer1.Cursor = System.Windows.Forms.Cursors.Default;
            this.skinSplitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.skinSplitContainer1.Location = new System.Drawing.Point(0, 80);
            this.skinSplitContainer1.Name = "skinSplitContainer1";
            // 
            // skinSplitContainer1.Panel1
            // 
            this.skinSplitContainer1.Panel1.Controls.Add(this.listViewStudent);
            this.skinSplitContainer1.Panel1MinSize = 0;
            // 
            // skinSplitContainer1.Panel2
            // 
            this.skinSplitContainer1.Panel2.Controls.Add(this.listViewCourseWare);
            this.skinSplitContainer1.Panel2MinSize = 0;
            this.skinSplitContainer1.Size = new System.Drawing.Size(1008, 540);
            this.skinSplitContainer1.SplitterDistance = 183;
            this.skinSplitContainer1.SplitterWidth = 9;
            this.skinSplitContainer1.TabIndex = 3;
            // 
            // listViewStudent
            // 
            this.listViewStudent.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.StudentID,
            this.StudentName,
            this.StudentLogin});
            this.listViewStudent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewStudent.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.listViewStudent.FullRowSelect = true;
            this.listViewStudent.Location = new System.Drawing.Point(0, 0);
            this.listViewStudent.MultiSelect = false;
            this.listViewStudent.Name = "listViewStudent";
            this.listViewStudent.Size = new System.Drawing.Size(183, 540);
            this.listViewStudent.SmallImageList = this.imageListCourseWare;
            this.listViewStudent.TabIndex = 0;
            this.listViewStudent.UseCompatibleStateImageBehavior = false;
            this.listViewStudent.View = System.Windows.Forms.View.Details;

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
            this.StudentLogin.Text = "状态";
            this.StudentLogin.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // listViewCourseWare
            // 
            this.listViewCourseWare.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewCourseWare.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.FileName,
            this.CourseWareUrl});
            this.listViewCourseWare.LargeImageList = this.imageListCourseWare;
            this.listViewCourseWare.Location = new System.Drawing.Point(0, 0);
            this.listViewCourseWare.Name = "listViewCourseWare";
            this.listViewCourseWare.Size = new System.Drawing.Size(816, 537);
            this.listViewCourseWare.TabIndex = 0;
            this.listViewCourseWare.UseCompatibleStateImageBehavior = false;
            this.listViewCourseWare.SelectedIndexChanged += new System.EventHandler(this.listViewCourseWare_SelectedIndexChanged);
            this.listViewCourseWare.Click += new System.EventHandler(this.listViewCourseWare_Click);
            this.listViewCourseWare.DoubleClick += new System.EventHandler(this.listViewCourseWare_DoubleClick);

            // 
            // FileName
            // 
            this.FileName.DisplayIndex = 1;
            // 
            // CourseWareUrl
            // 
            this.CourseWareUrl.DisplayIndex = 0;
            // 
            // TeachWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 626);
            this.Controls.Add(this.skinPanel_title);
            this.Controls.Add(this.skinSplitContainer1);
            this.MinimumSize = new System.Drawing.Size(1024, 664);
            this.Name = "TeachWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Form1";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TeachWindow_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TeachWindow_FormClosed);
            this.Load += new System.EventHandler(this.TeachWindow_Load);
            this.skinPanel_title.ResumeLayout(false);
            this.skinPanel_title.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_button_split)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_device)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonFullScreen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonExercises)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_title_logo)).EndInit();
            this.skinSplitContainer1.Panel1.ResumeLayout(false);
            this.skinSplitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.skinSplitContainer1)).EndInit();
            this.skinSplitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private ListViewEx listViewStudent;
        private SplitContainerEx skinSplitContainer1;
        private Label labelInfo;
        private PictureBox pic_title_logo;
        private Panel skinPanel_title;
        private ColumnHeader StudentName;
        private ColumnHeader StudentID;
        private ColumnHeader StudentLogin;
        private ListView listViewCourseWare;
        private ImageButton buttonExercises;
        private ImageButton buttonFullScreen;
        private ImageList imageListCourseWare;
        private ColumnHeader CourseWareUrl;
        private ColumnHeader FileName;

        private ImageButton btn_device;
        private PictureBox pic_button_split;

        private Label lblInfo;
    }
}
