/*
 * Shows a teacher class's tasks for one task type in a paged list view, with a download or delete
 * button and a "讲解" button embedded in each row. The caller sets the class with
 * TaskInfoControlLoad, which fills the type combo box. Selecting index 0 there raises
 * SelectedIndexChanged, which runs BindTaskInfoListView. That method fetches the tasks inside the
 * loading dialog, sets the page bounds, then redraws through ReloadTaskInfo. Every redraw re-sorts
 * currentTaskInfoList and builds new row buttons. Each button's Tag holds an index into that list,
 * which the click handlers use to find their task.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Model;
using Comm;
using System.Drawing;
using Model.Enum;
using Model.Task;
using TeacherTerminal.Comm.LoadingForm;
using Business;


namespace TeacherTerminal.UserControls
{
    public class TaskUserControl : UserControl
    {
        #region 变量
        private int page = 0;
        private int pageStart = 0;
        private int pageEnd = 0;
        /// <summary>
        /// Rows shown per page, read from configuration. It must be positive, because initPage
        /// multiplies by it and picbox_next_Click divides by it.
        /// </summary>
        private int pageSize = Convert.ToInt16(global::Comm.ConfigHelp.GetValue("PageSize"));
        /// <summary>
        /// All tasks of the selected type, not just the current page. Button Tags index into this
        /// list, so any change to its order is followed by a ReloadTaskInfo that rebinds the
        /// buttons.
        /// </summary>
        private List<TaskInfoModel> currentTaskInfoList;
        /// <summary>
        /// Supplies teacherid and ClassID for the fetch, so it must be set before any list load
        /// runs.
        /// </summary>
        public ClassListModel currentTeacherClass;
        #endregion

        #region 控件
        private System.ComponentModel.IContainer components;
        private SplitContainer splitContainer1;
        private TeacherTerminal.Comm.ListViewEx listViewTask;
        private ColumnHeader taskTitle;
        private ColumnHeader ViewTaskType;
        private ColumnHeader TaskStartEndTime;
        private ColumnHeader StudentCount;
        private ColumnHeader TaskDownload;
        private ImageList ilCourse;
        private ImageButton picbox_next;
        private ImageButton picbox_prev;
        private ImageList ilCustomButton;
        private Label lblTaskCount;
        private ColumnHeader TaskInfoStart;
        private Label label1;
        private ComboBox cbx_TaskType;
        private PictureBox pictureBox1;
        #endregion

        #region 加载
        
        public TaskUserControl()
        {
            InitializeComponent();
        }

        private void TaskUserControl_Load(object sender, EventArgs e)
        {
            listViewTask.IsSort = false;            
        }

        #region 绑定UserControl
        /// <summary>
        /// Sets the class first, because filling the combo box triggers the first list load, and
        /// that load reads currentTeacherClass.
        /// </summary>
        public void TaskInfoControlLoad(ClassListModel _teacherClass)
        {
            currentTeacherClass = _teacherClass;
            BindTaskTypeComBox();
        }
        /// <summary>
        /// Reloads the list for a class while keeping the type filter currently selected.
        /// </summary>
        public void BindTaskList(ClassListModel _teacherClass)
        {
            currentTeacherClass = _teacherClass;
            BindTaskInfoListView();
        }
        private void BindTaskInfoListView()
        {   
            // The filter is read here, before the loading callback. Inside the callback, controls
            // are reached only through Invoke.
            var taskType = TaskType;

            LoadingHandler.Show(this, (args) => 
            {
                args.Caption = "正在加载，请稍后...";
                args.Change();
            
                // A new fetch always returns to the first page.
                page = 0;                
                currentTaskInfoList = TaskInfoBus.GetTaskInfo(currentTeacherClass.teacherid.ToString(), currentTeacherClass.ClassID, taskType);                
                
                initPageInvoke();  
                
                ReloadTaskInfo();
            });
            
        }
        /// <summary>
        /// initPage sets Enabled on the paging buttons, so it is marshalled to the UI thread when
        /// called from another thread.
        /// </summary>
        private void initPageInvoke() 
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() => 
                {
                    initPage();
                }));
            }
            else
            {
                initPage();
            }
        }
        #endregion

        #region 绑定列表
        public void ReloadTaskInfo()
        {
            try
            {
                // Sorting by the boolean puts false before true, so downloaded tasks come first.
                // Within each group, tasks are ordered by endTime, latest first. For example, a
                // downloaded task ends before one not yet downloaded in time, but it still sorts
                // above it.
                currentTaskInfoList = currentTaskInfoList.OrderBy(d => d.downloaded == 0).ThenByDescending(d => d.endTime).ToList();

                // The rows and the count label are rebuilt on the control's own thread. The label
                // shows the total for the whole list, not for the page.
                listViewTask.Invoke(new Action(() =>
                {
                    lblTaskCount.Text = string.Format("1个月内本班学生作答的任务，共{0}条", currentTaskInfoList.Count);
                    listViewTask.Items.Clear();
                    listViewTask.BeginUpdate();

                    // Only the slice [pageStart, pageEnd) set by initPage is drawn. The check
                    // below stops early if the list has shrunk since the bounds were computed.
                    for (int i = pageStart; i < pageEnd; i++)
                    {
                        if (i >= currentTaskInfoList.Count)
                        {
                            break;
                        }

                        var taskInfo = currentTaskInfoList[i];
                        //任务名称
                        ListViewItem item = new ListViewItem(taskInfo.title);
                        //任务类型
                        item.SubItems.Add(taskInfo.taskType.ToString());
                        //起止时间
                        DateTime startTime = Convert.ToDateTime(taskInfo.startTime);
                        DateTime endTime = Convert.ToDateTime(taskInfo.endTime);
                        // Shows only month and day. Month 3 day 5 to month 4 day 12 shows as
                        // 3/5-4/12.
                        string startEndTimeValue = string.Format("{0}/{1}-{2}/{3}", startTime.Month, startTime.Day, endTime.Month, endTime.Day);
                        item.SubItems.Add(startEndTimeValue);
                        //完成学生量
                        item.SubItems.Add(string.Format("{0}/{1}", taskInfo.finished, taskInfo.total));
                        //任务报告下载
                        if (taskInfo.downloaded == 1)
                        {
                            // The "True"/"False" texts in the TaskDownload and TaskInfoStart
                            // columns are read back by the button builders to decide each button's
                            // state.
                            item.SubItems.Add("True");
                            //讲解
                            item.SubItems.Add("True");
                        }
                        else
                        {
                            item.SubItems.Add("False");
                            //讲解
                            item.SubItems.Add("False");
                        }
                        item.SubItems.Add("");
                        item.SubItems.Add("");

                        // The item must be added before binding, because the button builders read
                        // Items[rowIndex]. The row index is relative to the page.
                        listViewTask.Items.Add(item);
                        listViewTask_BindButton(i - pageStart);
                    }
                }));
            }
            catch (Exception ex)
            {
                // Failures are logged, not rethrown, and the finally block still ends the update.
                SysLog.Log(SysInfo.ID, CommHelp.GetTime(), "ReloadCourse", ex);
            }
            finally
            {
                listViewTask.Invoke(new Action(() => 
                {
                    listViewTask.EndUpdate();
                }));
            }
        }
        #endregion

        #endregion

        #region 绑定教学类型
        /// <summary>
        /// 课程类型
        /// </summary>
        public Enum_TaskType TaskType
        {
            // This needs a selected item, which BindTaskTypeComBox guarantees by selecting index 0
            // after filling the list.
            get { return CommHelp.ParseEnumName<Enum_TaskType>(((KeyValueModel)cbx_TaskType.SelectedItem).Key); }
        }
        /// <summary>
        /// 绑定教学类型
        /// </summary>
        private void BindTaskTypeComBox()
        {
            // The list is cleared first, so setting index 0 below changes the selection from -1 to
            // 0 and fires the load.
            cbx_TaskType.Items.Clear();
            cbx_TaskType.DisplayMember = "Key";
            cbx_TaskType.ValueMember = "Value";
            foreach (var pair in CommHelp.ParseEnumToDictionary<Enum_TaskType>())
            {
                KeyValueModel keyValue = new KeyValueModel();
                keyValue.Key = pair.Key;
                keyValue.Value = pair.Value;
                cbx_TaskType.Items.Add(keyValue);
            }
            // Index 0 is always selected, so the TaskType getter always has an item to read.
            cbx_TaskType.SelectedIndex = 0;
        }
        #endregion

        #region listViewTask.SubItems按钮绑定
        /// <summary>
        /// 绑定按钮
        /// </summary>
        /// <param name="rowIndex"></param>        
        private void listViewTask_BindButton(int rowIndex)
        {
            try
            {
                ImageButton taskDownloadButton = setTaskDownloadButton(rowIndex);
                ImageButton taskStartButton = setTaskStartButton(rowIndex);

                // Columns 4 and 5 are TaskDownload and TaskInfoStart; these numbers must follow the
                // column order set in InitializeComponent.
                listViewTask.AddEmbeddedControl(taskDownloadButton, 4, rowIndex);
                listViewTask.AddEmbeddedControl(taskStartButton, 5, rowIndex);
            }
            catch (Exception ex)
            {
                SysLog.Log(SysInfo.ID, CommHelp.GetTime(), "listViewTask_BindButton", ex);
            }
        }

        /// <summary>
        /// 删除/下载 按钮
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <returns></returns>
        private ImageButton setTaskDownloadButton(int rowIndex)
        {
            ImageButton customButton = new ImageButton();
            formatCustomButton(customButton);
            // Image indices match the ImageList keys set in InitializeComponent: 0 and 1 are the
            // normal and hover images, and 4 is the disabled image.
            customButton.DownImage = ilCustomButton.Images[0];
            customButton.EnabledImage = ilCustomButton.Images[4];
            customButton.HoverImage = ilCustomButton.Images[1];
            customButton.NormalImage = ilCustomButton.Images[0];

            if (listViewTask.Items[rowIndex].SubItems[TaskDownload.Index].Text == "True")
            {
                customButton.Text = "删除";
                // Converts the page-relative row back to a list index. With pageSize 10, row 3 on
                // page 2 stores 23.
                customButton.Tag = pageStart + rowIndex;
                customButton.Click += DeleteTaskInfo;
            }
            else
            {
                customButton.Text = "下载";
                customButton.Tag = pageStart + rowIndex;
                // Download and delete share one button. Its text and handler depend only on the
                // downloaded flag of the row.
                customButton.Click += DownloadTaskInfo;
            }
            return customButton;
        }
        
        /// <summary>
        /// 讲解
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <returns></returns>
        private ImageButton setTaskStartButton(int rowIndex)
        {
            ImageButton customButton = new ImageButton();
            formatCustomButton(customButton);
            customButton.DownImage = ilCustomButton.Images[3];
            customButton.EnabledImage = ilCustomButton.Images[4];
            customButton.HoverImage = ilCustomButton.Images[3];
            customButton.NormalImage = ilCustomButton.Images[2];
            customButton.Text = "讲解";
            // The button is wired even when disabled, so the downloaded flag alone decides whether
            // it can be clicked.
            customButton.Tag = pageStart + rowIndex;
            customButton.Click += ButtonTaskStart_Click;

            if (listViewTask.Items[rowIndex].SubItems[TaskInfoStart.Index].Text != "True")
            {
                customButton.Enabled = false;
                customButton.ForeColor = Color.Gray;
            }

            return customButton;
        }
        /// <summary>
        /// 初始化按钮信息
        /// </summary>
        /// <param name="customButton"></param>
        private void formatCustomButton(ImageButton customButton)
        {
            // The 35-pixel height matches the 1x35 ilCourse images. As the list's SmallImageList,
            // those images set each row's height, so the button fits in its row.
            customButton.Width = 88;
            customButton.Height = 35;
            customButton.Font = new Font("微软雅黑", 10, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            customButton.ForeColor = Color.White;
            customButton.SizeMode = PictureBoxSizeMode.CenterImage;
        }
        #endregion

        #region 删除任务
        private void DeleteTaskInfo(object sender, EventArgs e)
        {
            int rowIndex = Convert.ToInt32(((ImageButton)sender).Tag.ToString());
            // The in-memory flag is cleared before the loading dialog runs. The reload then
            // re-sorts the task below downloaded ones without fetching again.
            currentTaskInfoList[rowIndex].downloaded = 0;
            var info = currentTaskInfoList[rowIndex];
            LoadingHandler.Show(this, (args) =>
            {
                args.Caption = "正在加载，请稍后...";
                args.Change();

                // The cleared flag is saved for this teacher, class, task and type, and then the
                // list is redrawn.
                TaskInfoBus.UpdateTaskInfoDownloaded(info.teacherid, info.classId, info.taskId, (int)info.taskType, 0);
                ReloadTaskInfo();
            });
        }
        #endregion

        #region 下载任务
        private void DownloadTaskInfo(object sender, EventArgs e)
        {
            ImageButton imageButton = (ImageButton)sender;
            int rowIndex = Convert.ToInt32(imageButton.Tag.ToString());
            // The task is captured here, before the async work, from the index stored when the
            // button was built.
            var info = currentTaskInfoList[rowIndex];
            
            LoadingHandler.Show(this, (args) =>
            {
                args.Caption = "正在下载，请稍后...";
                args.Change();

                // The summary is only downloaded after the exercise download returns true. If either
                // returns false, neither flag is set and the list is not reloaded.
                if (TaskExerciseBus.DownloadTaskExercise(info.taskId, info.taskType) && TaskSummaryBus.DownloadTaskSummary(info.taskId, info.taskType))
                {
                    currentTaskInfoList[rowIndex].downloaded = 1;
                    TaskInfoBus.UpdateTaskInfoDownloaded(info.teacherid, info.classId, info.taskId, (int)info.taskType, 1);
                    ReloadTaskInfo();
                }
            });        
        }
        #endregion

        #region 讲解
        private void ButtonTaskStart_Click(object sender, EventArgs e)
        {
            int rowIndex = Convert.ToInt32(((ImageButton)sender).Tag.ToString());

            // Opens a summary form for the task's id. It is registered in the home form's
            // TorteNixForms under its IDNUM() before being shown modally.
            ITorteNix teachingForm = new TaskSummaryForm(currentTaskInfoList[rowIndex].taskId.ToString());

            HomeForm.MainFormObject.TorteNixForms.Add(teachingForm.IDNUM(), teachingForm);

            teachingForm.ShowDialog();
        }
        #endregion

        #region 翻页
        private void initPage()
        {
            // With pageSize 10 and 25 tasks, page 0 gives [0,10) with next enabled, and page 2
            // gives [20,25) with next disabled. An empty list gives [0,0) with both buttons
            // disabled.
            pageStart = page * pageSize;
            if (currentTaskInfoList.Count > ((page + 1) * pageSize))
            {
                pageEnd = (page + 1) * pageSize;
                picbox_next.Enabled = true;
            }
            else
            {
                pageEnd = currentTaskInfoList.Count;
                picbox_next.Enabled = false;
            }
            // Previous is available on every page after the first.
            if (page > 0)
            {
                picbox_prev.Enabled = true;
            }
            else
            {
                picbox_prev.Enabled = false;
            }
        }
        #endregion

        #region 上一页
        private void picbox_prev_Click(object sender, EventArgs e)
        {
            // Does nothing on the first page, but still redraws.
            if (page > 0) { page--; }
            initPage();
            ReloadTaskInfo();
        }
        #endregion

        #region 下一页
        private void picbox_next_Click(object sender, EventArgs e)
        {
            // Rounds the page count up. For 25 tasks and pageSize 10, that is 2 plus 1 for the
            // remainder, giving 3 pages, so page can only grow to 2.
            int listCount = currentTaskInfoList.Count / pageSize;
            if (currentTaskInfoList.Count % pageSize > 0) { listCount++; }
            if (page < listCount - 1) { page++; }
            initPage();
            ReloadTaskInfo();
        }
        #endregion

        /// <summary>
        /// Changing the type filter fetches again and returns to page 0.
        /// </summary>
        private void cbx_TaskType_SelectedIndexChanged(object sender, EventArgs e)
        {
            BindTaskInfoListView();
        }

        #region 组件
        /// <summary>
        /// Disposing components releases the two ImageLists created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the count label, filter icon and combo box along the top, the task
        /// list in the split container's upper panel, and the prev and next buttons in the lower
        /// panel. The column order set here gives TaskDownload index 4 and TaskInfoStart index 5.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaskUserControl));
            this.splitContainer1 = new SplitContainer();
            this.listViewTask = new TeacherTerminal.Comm.ListViewEx();
            this.taskTitle = new ColumnHeader();
            this.ViewTaskType = new ColumnHeader();
            this.TaskStartEndTime = new ColumnHeader();
            this.StudentCount = new ColumnHeader();
            this.TaskDownload = new ColumnHeader();
            this.TaskInfoStart = new ColumnHeader();
            this.ilCourse = new ImageList(this.components);
            this.picbox_next = new ImageButton();
            this.picbox_prev = new ImageButton();
            this.ilCustomButton = new ImageList(this.components);
            this.lblTaskCount = new Label();
            this.label1 = new Label();
            this.cbx_TaskType = new ComboBox();
            this.pictureBox1 = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picbox_next)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picbox_prev)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.splitContainer1.Location = new Point(0, 27);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.listViewTask);
            this.splitContainer1.Panel2.Controls.Add(this.picbox_next);
            this.splitContainer1.Panel2.Controls.Add(this.picbox_prev);
            this.splitContainer1.Size = new Size(865, 551);
            this.splitContainer1.SplitterDistance = 475;
            this.splitContainer1.TabIndex = 3;
            // 
            // listViewTask
            // 
            this.listViewTask.Columns.AddRange(new ColumnHeader[] {
                this.taskTitle,
                this.ViewTaskType,
                this.TaskStartEndTime,
                this.StudentCount,
                this.TaskDownload,
                this.TaskInfoStart});
            this.listViewTask.Dock = DockStyle.Fill;
            this.listViewTask.Font = new Font("微软雅黑", 10F);
            this.listViewTask.FullRowSelect = true;
            this.listViewTask.Location = new Point(0, 0);
            this.listViewTask.MultiSelect = false;
            this.listViewTask.Name = "listViewTask";
            this.listViewTask.Size = new Size(865, 475);
            this.listViewTask.SmallImageList = this.ilCourse;
            this.listViewTask.TabIndex = 46;
            this.listViewTask.UseCompatibleStateImageBehavior = false;
            this.listViewTask.View = View.Details;
            // 
            // taskTitle
            // 
            this.taskTitle.Text = "任务名称";
            this.taskTitle.TextAlign = HorizontalAlignment.Center;
            this.taskTitle.Width = 303;
            // 
            // ViewTaskType
            // 
            this.ViewTaskType.Text = "任务类型";
            this.ViewTaskType.TextAlign = HorizontalAlignment.Center;
            this.ViewTaskType.Width = 96;
            // 
            // TaskStartEndTime
            // 
            this.TaskStartEndTime.Text = "起止时间";
            this.TaskStartEndTime.TextAlign = HorizontalAlignment.Center;
            this.TaskStartEndTime.Width = 96;
            // 
            // StudentCount
            // 
            this.StudentCount.Text = "完成学生量";
            this.StudentCount.TextAlign = HorizontalAlignment.Center;
            this.StudentCount.Width = 96;
            // 
            // TaskDownload
            // 
            this.TaskDownload.Text = "任务报告下载";
            this.TaskDownload.TextAlign = HorizontalAlignment.Center;
            this.TaskDownload.Width = 100;
            // 
            // TaskInfoStart
            // 
            this.TaskInfoStart.Text = "讲解";
            this.TaskInfoStart.TextAlign = HorizontalAlignment.Center;
            this.TaskInfoStart.Width = 100;
            // 
            // ilCourse
            // 
            this.ilCourse.ColorDepth = ColorDepth.Depth8Bit;
            this.ilCourse.ImageSize = new Size(1, 35);
            this.ilCourse.TransparentColor = Color.Transparent;
            // 
            // picbox_next
            // 
            this.picbox_next.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            this.picbox_next.DialogResult = DialogResult.None;
            this.picbox_next.DownImage = Properties.Resources.picbox_next_down;
            this.picbox_next.EnabledImage = Properties.Resources.picbox_next2;
            this.picbox_next.HoverImage = Properties.Resources.picbox_next1;
            this.picbox_next.Location = new Point(417, 9);
            this.picbox_next.Name = "picbox_next";
            this.picbox_next.NormalImage = Properties.Resources.picbox_next;
            this.picbox_next.Size = new Size(55, 55);
            this.picbox_next.SizeMode = PictureBoxSizeMode.AutoSize;
            this.picbox_next.TabIndex = 5;
            this.picbox_next.TabStop = false;
            this.picbox_next.Click += new EventHandler(this.picbox_next_Click);
            // 
            // picbox_prev
            // 
            this.picbox_prev.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            this.picbox_prev.DialogResult = DialogResult.None;
            this.picbox_prev.DownImage = Properties.Resources.picbox_prev_down;
            this.picbox_prev.EnabledImage = Properties.Resources.picbox_prev2;
            this.picbox_prev.HoverImage = Properties.Resources.picbox_prev1;
            this.picbox_prev.Location = new Point(352, 9);
            this.picbox_prev.Name = "picbox_prev";
            this.picbox_prev.NormalImage = Properties.Resources.picbox_prev;
            this.picbox_prev.Size = new Size(55, 55);
            this.picbox_prev.SizeMode = PictureBoxSizeMode.AutoSize;
            this.picbox_prev.TabIndex = 4;
            this.picbox_prev.TabStop = false;
            this.picbox_prev.Click += new EventHandler(this.picbox_prev_Click);
            // 
            // ilCustomButton
            // 
            this.ilCustomButton.ImageStream = ((ImageListStreamer)(resources.GetObject("ilCustomButton.ImageStream")));
            this.ilCustomButton.TransparentColor = Color.Transparent;
            this.ilCustomButton.Images.SetKeyName(0, "button.png");
            this.ilCustomButton.Images.SetKeyName(1, "button1.png");
            this.ilCustomButton.Images.SetKeyName(2, "button2.png");
            this.ilCustomButton.Images.SetKeyName(3, "button3.png");
            this.ilCustomButton.Images.SetKeyName(4, "button_enabled.png");
            // 
            // lblTaskCount
            // 
            this.lblTaskCount.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblTaskCount.Font = new Font("微软雅黑", 10.25F);
            this.lblTaskCount.Location = new Point(199, 0);
            this.lblTaskCount.Name = "lblTaskCount";
            this.lblTaskCount.Size = new Size(265, 24);
            this.lblTaskCount.TabIndex = 4;
            this.lblTaskCount.Text = "1个月内本班学生作答的任务，共16条";
            this.lblTaskCount.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label1.AutoSize = true;
            this.label1.Font = new Font("微软雅黑", 10.25F);
            this.label1.Location = new Point(630, 2);
            this.label1.Name = "label1";
            this.label1.Size = new Size(107, 20);
            this.label1.TabIndex = 5;
            this.label1.Text = "筛选：任务类型";
            // 
            // cbx_TaskType
            // 
            this.cbx_TaskType.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cbx_TaskType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbx_TaskType.FormattingEnabled = true;
            this.cbx_TaskType.Location = new Point(743, 2);
            this.cbx_TaskType.Name = "cbx_TaskType";
            this.cbx_TaskType.Size = new Size(121, 20);
            this.cbx_TaskType.TabIndex = 6;
            this.cbx_TaskType.SelectedIndexChanged += new EventHandler(this.cbx_TaskType_SelectedIndexChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.pictureBox1.Image = Properties.Resources.tasktype_screen;
            this.pictureBox1.Location = new Point(615, 6);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(14, 14);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 7;
            this.pictureBox1.TabStop = false;
            // 
            // TaskUserControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.cbx_TaskType);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.lblTaskCount);
            this.Name = "TaskUserControl";
            this.Size = new Size(865, 581);
            this.Load += new EventHandler(this.TaskUserControl_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picbox_next)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picbox_prev)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
