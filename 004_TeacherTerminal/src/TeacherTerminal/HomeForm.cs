/*
 * Runs the teacher's main window. On load it opens the base-station connection and starts a
 * background sync of classes and courses from the server, which is skipped when offline. When the
 * sync ends it fills the class combo box, and the selected class loads its students and one page
 * of its courses into the course list. Each course row gets embedded buttons whose Tag holds the
 * row's index within the page; their handlers find the course again by the ID in the row's first
 * column. They then download, delete, preview or start it. All handlers share currentCourseList
 * and the paging fields, and ReloadCourse redraws the list from them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Model;
using Comm;
using System.Net;
using System.IO;
using System.Threading;
using Business;
using Newtonsoft.Json.Linq;
using System.Linq.Expressions;
using System.Net.NetworkInformation;
using TeacherTerminal.Comm;
using TeacherTerminal.Comm.LoadingForm;
using Model.Enum;
using TorteNix;


namespace TeacherTerminal
{
    public partial class HomeForm : BaseForm
    {
        /// <summary>
        /// Number of course rows per page, read from the "PageSize" setting when the form is
        /// constructed.
        /// </summary>
        private int pageSize = Convert.ToInt16(ConfigHelp.GetValue("PageSize"));
        /// <summary>
        /// Zero-based index of the page on show; reset to 0 on a class change and moved by the prev
        /// and next buttons.
        /// </summary>
        private int page;
        /// <summary>
        /// First row shown, inclusive, set only by initPage; with pageSize 10 and page 1 it is 10.
        /// </summary>
        private int pageStart;
        /// <summary>
        /// End of the shown rows, exclusive; with pageSize 10, page 1 and 25 courses it is 20, and
        /// with 15 courses it is 15.
        /// </summary>
        private int pageEnd;
        /// <summary>
        /// Courses of the selected class, filtered from allCourseList and then re-sorted by
        /// ReloadCourse; every row handler looks its course up here by CourseID.
        /// </summary>
        private List<CoursesModel> currentCourseList = new List<CoursesModel>();

        /// <summary>
        /// Classes read from the local store by BindClassCombox; the combo box items are their
        /// names in the same order, and a selection is matched back by ClassName.
        /// </summary>
        private List<ClassListModel> teacherClassList = new List<ClassListModel>();
        /// <summary>
        /// Class picked in the combo box; passed to the device binding window and to the teaching
        /// window.
        /// </summary>
        private ClassListModel currentTeacherClass;

        /// <summary>
        /// Every course of the teacher in the local store, reloaded after each sync and filtered
        /// per class by GetClassCourse.
        /// </summary>
        private List<CoursesModel> allCourseList = new List<CoursesModel>();


        private IContainer components;
        private Panel skinPanel_title;
        private SplitContainerEx skinSplitContainer_content;
        private Label labelInfo;

        private PictureBox pic_title_logo;
        private Label labelWelcome;


        private ListViewEx listViewStudent;
        private ColumnHeader StudentID;
        private ColumnHeader StudentName;
        public ComboBox comboBoxClass;
        private ImageList ilCustomButton;
        private PictureBox pbLoading;
        public ListViewEx listViewCourse;
        private ColumnHeader CourseID;
        private ColumnHeader CourseTitle;
        private ColumnHeader CourseOffline;
        private ColumnHeader CourseStart;
        private ColumnHeader CoursePreview;


        private SplitContainer splitContainer1;
        private ImageButton picbox_prev;
        private ImageButton picbox_next;
        private ImageButton btn_device;
        private PictureBox pic_button_split;
        private PictureBox pic_logo;
        private ColumnHeader FileOffline;
        private ImageList ilCourse;
        public ImageButton cbUpdateOffline;

        /// <summary>
        /// Index within the current page of the row whose start button was last confirmed; -1 until
        /// then, and set even when the course then does not start.
        /// </summary>
        public int SelectedCourseItemIndex = -1;
        /// <summary>
        /// Set in the constructor to the last HomeForm created.
        /// </summary>
        public static HomeForm MainFormObject;
        private int versionCheckState;

        // 基站（答题器）：连接、签到、答题、教师遥控；事件交给当前激活的答题器窗口
        public Enum_TorteNixConnState TorteNixConnState = Enum_TorteNixConnState.unknown;
        /// <summary>
        /// IDs of the bases last reported online; the BaseOnLine handler keeps each ID at most
        /// once.
        /// </summary>
        public List<int> LstBaseConnectOK = new List<int>();
        /// <summary>
        /// Sin, Cho and Req are created in OpenBaseConnection over the same connection and stay
        /// null until the form loads.
        /// </summary>
        public SignIn Sin;
        public Choice Cho;
        public ChairRequest Req;
        /// <summary>
        /// Open keypad windows keyed by their IDNUM(); Dictionary.Add throws on a key already
        /// present, so a key must be unregistered before it is added again.
        /// </summary>
        public Dictionary<string, ITorteNix> TorteNixForms = new Dictionary<string, ITorteNix>();
        private BaseConnection baseConnection;
        /// <summary>
        /// Key of the window that currently holds the vote events, or null when none does.
        /// </summary>
        private string activeTorteNixForm;

        public HomeForm(int versionCheckState)
        {
            this.InitializeComponent();
            this.versionCheckState = versionCheckState;
            MainFormObject = this;
        }

        /// <summary>
        /// Load handler: it opens the base connection, maximizes the window, disables the controls
        /// and starts the sync on a worker thread.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            SysInfo.init();
            OpenBaseConnection();
            // BackgroundWorker runs DoWork on a pool thread and raises RunWorkerCompleted on the
            // thread that started it, here the UI thread, so the completion handler may touch
            // controls.
            BackgroundWorker bg = new BackgroundWorker();
            this.WindowState = FormWindowState.Maximized;

            labelWelcome.Text = SysInfo.TeacherName;
            listViewCourse.IsSort = false;

            // Controls stay disabled until the class combo box gets a selection: BindClassCombox
            // sets SelectedIndex, which runs comboBoxClass_SelectedIndexChanged, and its finally
            // block calls EnabledControl(true). Nothing else here enables them again after the
            // sync, but BindClassCombox itself when the teacher has no class.
            EnabledControl(false);
            // The same DoWork handler serves the refresh button; only the completion handler
            // differs.
            bg.DoWork += new DoWorkEventHandler(BackSyncWorker_DoWork);
            bg.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackSyncWorker_RunWorkerCompleted);
            bg.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on the UI thread whether the sync worked, failed or was skipped offline, because
        /// DoWork logs its own exceptions. It reads the local data that the sync may have
        /// refreshed.
        /// </summary>
        private void BackSyncWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                ClassExamBus localClassExamBusiness = new ClassExamBus();
                // allCourseList has to be loaded before BindClassCombox, because selecting the
                // first class there filters allCourseList at once.
                allCourseList = localClassExamBusiness.GetExamList(SysInfo.ID);

                BindClassCombox(localClassExamBusiness);


                // The upload prompt is offered only when results are still pending and the network
                // is up.
                if (ExerciseHistoryBus.hasUnUploadResult(SysInfo.ID))
                {
                    if (HttpRequestHelp.isOnline())
                    {
                        DialogResult dialogResult = CommHelp.ShowQuestion("您有未上传答题结果，是否需要立即上传？");
                        if (dialogResult == DialogResult.Yes)
                        {
                            // After the upload form closes, its callback calls the refresh handler
                            // with null arguments, which syncs again and rebinds the classes.
                            new UploadResultForm() { UploadCloseAction = new Action(() =>
                            {
                                cbUpdateOffline_Click(null, null);
                            }) }.Show();
                        }
                    }
                }
            } catch(Exception ce)
            {
                SysLog.Log(SysInfo.ID, CommHelp.GetTime(), "Form_Load_Get", ce);
            }
        }

        /// <summary>
        /// Runs on the worker thread and touches no control. Classes and students are synced before
        /// the exam list, and when offline it does nothing.
        /// </summary>
        private void BackSyncWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            ClassExamBus localClassExamBusiness = new ClassExamBus();

            if (HttpRequestHelp.isOnline())
            {
                try
                {
                    localClassExamBusiness.syncTeacherClassesAndStudents();
                    localClassExamBusiness.UpdateExamList();
                }
                catch (Exception ce)
                {
                    SysLog.Log(SysInfo.ID, CommHelp.GetTime(), "BackSyncWorker_DoWork", ce);
                }
            }
        }


        /// <summary>
        /// Runs only after the Yes in MainForm_FormClosing. It shows a loading caption, runs
        /// AppShutdown, waits a second and then ends the process with Environment.Exit instead of
        /// returning to the message loop.
        /// </summary>
        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            LoadingHandler.Show(this, (LoadingArgs args) =>
            {
                args.Caption = "数据正在回传，请稍后...";
                args.Change();
                new AppShutdown().shutdown();
                System.Threading.Thread.Sleep(1000);
                args.Execute(t =>
                {
                    // Mono finalizes the forms still open during the exit, after their fonts and
                    // images, and their Dispose(false) then throws; they hold nothing to release.
                    foreach (Form form in Application.OpenForms) GC.SuppressFinalize(form);
                    Environment.Exit(0);
                });
            });
        }

        /// <summary>
        /// Any answer other than Yes cancels the close, so FormClosed and the shutdown run only
        /// after an explicit Yes.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            DialogResult dialogResult = CommHelp.ShowQuestion("确定退出系统吗？");
            if (dialogResult != DialogResult.Yes)
            {
                e.Cancel = true;
            }
        }
        
        /// <summary>
        /// Loads the chosen class: students into the left list, its courses into currentCourseList
        /// and page 0 into the course list. The finally block enables the controls again even when
        /// a step throws.
        /// </summary>
        private void comboBoxClass_SelectedIndexChanged(object sender, EventArgs e)
        {
            ClassExamBus localClassExamBusiness = new ClassExamBus();
            try
            {
                EnabledControl(false);
                // With no selection, SelectedItem is null and this throws; the catch logs it and
                // the finally still enables the controls.
                string className = comboBoxClass.SelectedItem.ToString();

                // Find returns the first class with that name, or null, in which case the student
                // loop throws into the catch.
                currentTeacherClass = teacherClassList.Find(item => item.ClassName == className);

                listViewStudent.Items.Clear();
                // BeginUpdate comes after Clear and before the loop, so the list repaints once at
                // EndUpdate.
                listViewStudent.BeginUpdate();
                foreach (var student in currentTeacherClass.StudentCollection)
                {
                    ListViewItem listViewItem = new ListViewItem(student.StudentID.ToString());
                    listViewItem.SubItems.Add(student.StudentName);
                    listViewStudent.Items.Add(listViewItem);
                }
                listViewStudent.EndUpdate();

                currentCourseList = localClassExamBusiness.GetClassCourse(currentTeacherClass.ClassID, allCourseList);
                // page must be reset before initPage, which derives pageStart and pageEnd from
                // page and the course count.
                page = 0;
                initPage();
                // true makes ReloadCourse refresh the offline flags from the local store before it
                // sorts and draws.
                ReloadCourse(true);
            }
            catch (Exception ce)
            {
                SysLog.Log(SysInfo.ID, CommHelp.GetTime(), "comboBoxClass_SelectedIndexChanged", ce);
            } finally
            {
                EnabledControl(true);
            }
        }

        /// <summary>
        /// Public and also run by the upload form's callback; it disables the controls and repeats
        /// the background sync.
        /// </summary>
        public void cbUpdateOffline_Click(object sender, EventArgs e)
        {
            BackgroundWorker bg = new BackgroundWorker();

            EnabledControl(false);

            bg.DoWork += new DoWorkEventHandler(BackSyncWorker_DoWork);
            bg.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackSyncUpdateWorker_RunWorkerCompleted);
            bg.RunWorkerAsync();
        }

        /// <summary>
        /// Reloads the courses and classes after a refresh and tries to keep the class that was
        /// selected. Setting SelectedIndex after the rebind raises SelectedIndexChanged, which
        /// reloads that class and enables the controls.
        /// </summary>
        private void BackSyncUpdateWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                ClassExamBus localClassExamBusiness = new ClassExamBus();
                // Read before the rebind, because BindClassCombox clears the items and the
                // selection.
                int selectIndex = comboBoxClass.SelectedIndex;

                allCourseList = localClassExamBusiness.GetExamList(SysInfo.ID);

                BindClassCombox(localClassExamBusiness, false);

                // Example: index 2 with only 2 classes left falls back to 0. With no classes,
                // setting 0 throws into the catch, and BindClassCombox has already enabled the
                // controls.
                if (comboBoxClass.Items.Count > selectIndex)
                {
                    comboBoxClass.SelectedIndex = selectIndex;
                } else
                {
                    comboBoxClass.SelectedIndex = 0;
                }
            }
            catch (Exception ce)
            {
                SysLog.Log(SysInfo.ID, CommHelp.GetTime(), "BackSyncUpdateWorker_RunWorkerCompleted", ce);
            }
        }

        /// <summary>
        /// Needs a selected class, since it reads currentTeacherClass.ClassID. The window is
        /// registered before ShowDialog blocks, so ActiveChanged can find it while it is open.
        /// </summary>
        private void btn_device_Click(object sender, EventArgs e)
        {
            var deviceBindWindow = new DeviceBindWindow(currentTeacherClass.ClassID);
            TorteNixForms.Add(deviceBindWindow.IDNUM(), deviceBindWindow);
            deviceBindWindow.ShowDialog();
        }

        /// <summary>
        /// 打开基站，签到、答题和遥控对象都经由它
        /// </summary>
        private void OpenBaseConnection()
        {
            baseConnection = new BaseConnection();
            // The handler removes the ID first and then adds it back only for state 1, so each ID
            // appears at most once. Example: bases 3 and 5 online, 5 reports 0, leaving [3] and
            // Connected; then 3 reports 0, leaving the list empty and notConnected.
            baseConnection.BaseOnLine += (baseId, baseState) =>
            {
                LstBaseConnectOK.Remove(baseId);
                if (baseState == 1)
                {
                    LstBaseConnectOK.Add(baseId);
                }
                TorteNixConnState = LstBaseConnectOK.Count > 0 ? Enum_TorteNixConnState.Connected : Enum_TorteNixConnState.notConnected;
            };
            // All three wrap the one connection and are created before Open, so they exist before
            // any base can report.
            Sin = new SignIn(baseConnection);
            Cho = new Choice(baseConnection);
            Req = new ChairRequest(baseConnection);
            // Port comes from the "KeypadPort" setting.
            baseConnection.Open(ConfigHelp.GetValue("KeypadPort").SafeToInt());
        }

        /// <summary>
        /// 答题器事件从原来激活的窗口移到现在激活的窗口
        /// </summary>
        public void ActiveChanged(string idnum)
        {
            // Does nothing when the window is already active or was never registered in
            // TorteNixForms.
            if (idnum == activeTorteNixForm || !TorteNixForms.ContainsKey(idnum))
            {
                return;
            }
            // The old window's events are removed before the new one creates its own, so only one
            // window receives keypad events at a time.
            if (activeTorteNixForm != null && TorteNixForms.ContainsKey(activeTorteNixForm))
            {
                TorteNixForms[activeTorteNixForm].RemoveVote();
            }
            activeTorteNixForm = idnum;
            TorteNixForms[idnum].CreateVote();
        }

        /// <summary>
        /// 激活的答题器窗口关闭：取下它的事件并注销它
        /// </summary>
        public void RemoveTorteNixEventForActivedForm()
        {
            // Unregisters the active window as well; activeTorteNixForm is cleared even when no
            // window was active.
            if (activeTorteNixForm != null && TorteNixForms.ContainsKey(activeTorteNixForm))
            {
                TorteNixForms[activeTorteNixForm].RemoveVote();
                TorteNixForms.Remove(activeTorteNixForm);
            }
            activeTorteNixForm = null;
        }

        /// <summary>
        /// 绑定后重新读取本地的班级学生
        /// </summary>
        public void BindStudentSuccess()
        {
            // The rebind does not select a class; restoring the index raises SelectedIndexChanged,
            // which reloads the students of that class from the local store.
            int selectIndex = comboBoxClass.SelectedIndex;
            BindClassCombox(new ClassExamBus(), false);
            comboBoxClass.SelectedIndex = selectIndex;
        }

        /// <summary>
        /// rowIndex is the row's position in the current page, not in currentCourseList. New
        /// buttons are built on every redraw, and rowEnabled false disables all four, which
        /// ReloadCourse passes for a class that already had the course.
        /// </summary>
        public void listViewCourse_BindButton(int rowIndex, bool rowEnabled = true)
        {
            try
            {
                ImageButton customButton_Course = setCourseButton(rowIndex);

                ImageButton customButton_File = setFileButton(rowIndex);

                ImageButton customButton_ClassBegins = setClassBeginsButton(rowIndex);

                ImageButton customButton_Preview = setPreviewButton(rowIndex);

                if (!rowEnabled)
                {
                    customButton_Course.Enabled = false;
                    customButton_File.Enabled = false;
                    customButton_ClassBegins.Enabled = false;
                    customButton_Preview.Enabled = false;
                }

                // Column positions come from the headers, so each button lands in its own column
                // whatever the column order.
                listViewCourse.AddEmbeddedControl(customButton_Course, CourseOffline.Index, rowIndex);
                listViewCourse.AddEmbeddedControl(customButton_File, FileOffline.Index, rowIndex);
                listViewCourse.AddEmbeddedControl(customButton_ClassBegins, CourseStart.Index, rowIndex);
                listViewCourse.AddEmbeddedControl(customButton_Preview, CoursePreview.Index, rowIndex);
            }
            catch(Exception ce) {
                SysLog.Log(SysInfo.ID, CommHelp.GetTime(), "listViewCourse_BindButton", ce);
            }
        }

        /// <summary>
        /// Chooses the courseware button from the FileOffline cell, which ReloadCourse fills with
        /// an Enum_CourseWares_Stat name. Downloaded gives delete, anything else download. Images 0
        /// and 1 are the normal and hover images, and 4 is the EnabledImage.
        /// </summary>
        private ImageButton setFileButton(int rowIndex)
        {
            ImageButton customButton_File = new ImageButton();
            formatCustomButton(customButton_File);
            customButton_File.DownImage = ilCustomButton.Images[0];
            customButton_File.EnabledImage = ilCustomButton.Images[4];
            customButton_File.HoverImage = ilCustomButton.Images[1];
            customButton_File.NormalImage = ilCustomButton.Images[0];
            if (listViewCourse.Items[rowIndex].SubItems[FileOffline.Index].Text == Model.Enum.Enum_CourseWares_Stat.Downloaded.ToString())
            {
                customButton_File.Text = "删除";
                customButton_File.Tag = rowIndex;
                customButton_File.Click += new EventHandler(DeleteOfflineFiles);
            }
            else
            {
                customButton_File.Text = "下载";
                customButton_File.Tag = rowIndex;
                customButton_File.Click += new EventHandler(DownloadOfflineFiles);
                customButton_File.Enabled = true;
            }
            return customButton_File;
        }

        /// <summary>
        /// The CourseOffline cell holds the text "True" or "False" written by ReloadCourse, so this
        /// compares strings, not the course flag.
        /// </summary>
        private ImageButton setCourseButton(int rowIndex)
        {
            ImageButton customButton_Course = new ImageButton();
            formatCustomButton(customButton_Course);
            customButton_Course.DownImage = ilCustomButton.Images[0];
            customButton_Course.EnabledImage = ilCustomButton.Images[4];
            customButton_Course.HoverImage = ilCustomButton.Images[1];
            customButton_Course.NormalImage = ilCustomButton.Images[0];
            if (listViewCourse.Items[rowIndex].SubItems[CourseOffline.Index].Text == "True")
            {
                customButton_Course.Text = "删除";
                customButton_Course.Tag = rowIndex;
                customButton_Course.Click += new EventHandler(DeleteCourse);
            }
            else
            {
                customButton_Course.Text = "下载";
                customButton_Course.Tag = rowIndex;
                customButton_Course.Click += new EventHandler(DownloadAlternatelyCourse);
            }
            return customButton_Course;
        }

        /// <summary>
        /// Preview stays clickable only once the exercises are downloaded; otherwise it is disabled
        /// and grayed.
        /// </summary>
        private ImageButton setPreviewButton(int rowIndex)
        {
            ImageButton customButton_Preview = new ImageButton();
            formatCustomButton(customButton_Preview);
            customButton_Preview.DownImage = ilCustomButton.Images[0];
            customButton_Preview.EnabledImage = ilCustomButton.Images[4];
            customButton_Preview.HoverImage = ilCustomButton.Images[1];
            customButton_Preview.NormalImage = ilCustomButton.Images[0];
            customButton_Preview.Text = "预览";
            customButton_Preview.Tag = rowIndex;
            customButton_Preview.Click += new EventHandler(ButtonCoursePreview_Click);
            if (listViewCourse.Items[rowIndex].SubItems[CourseOffline.Index].Text != "True")
            {
                customButton_Preview.Enabled = false;
                customButton_Preview.ForeColor = Color.Gray;
            }
            return customButton_Preview;
        }

        /// <summary>
        /// Uses images 2 and 3 instead of 0 and 1, giving start its own look. Like preview, it is
        /// disabled until the exercises are downloaded.
        /// </summary>
        private ImageButton setClassBeginsButton(int rowIndex)
        {
            ImageButton customButton_ClassBegins = new ImageButton();
            formatCustomButton(customButton_ClassBegins);
            customButton_ClassBegins.DownImage = ilCustomButton.Images[3];
            customButton_ClassBegins.EnabledImage = ilCustomButton.Images[4];
            customButton_ClassBegins.HoverImage = ilCustomButton.Images[3];
            customButton_ClassBegins.NormalImage = ilCustomButton.Images[2];
            customButton_ClassBegins.Text = "上课";
            customButton_ClassBegins.Tag = rowIndex;
            customButton_ClassBegins.Click += new EventHandler(ButtonCourseStart_Click);
            if (listViewCourse.Items[rowIndex].SubItems[CourseOffline.Index].Text != "True")
            {
                customButton_ClassBegins.Enabled = false;
                customButton_ClassBegins.ForeColor = Color.Gray;
            }
            return customButton_ClassBegins;
        }

        /// <summary>
        /// Downloads a course's courseware files. Each becomes an entry [url, courseId, "",
        /// "false"], and the "false" makes DownloadFile save it directly in the course folder. The
        /// work runs under the loading window.
        /// </summary>
        private void DownloadOfflineFiles(Object sender, EventArgs e)
        {
            if (!HttpRequestHelp.isOnline())
            {
                CommHelp.ShowInfo("当前网络不通畅！");

                return;
            }



            // A logged-in teacher ID is required; otherwise the teacher is told to log in again.
            if (SysInfo.ID != null && SysInfo.ID != "")
            {
                int rowIndex = Convert.ToInt32(((ImageButton)sender).Tag.ToString());
                string courseId = listViewCourse.Items[rowIndex].SubItems[CourseID.Index].Text;

                // The course is looked up by the ID in the row, so the row's position in the
                // sorted list does not matter.
                CoursesModel course = currentCourseList.Find(item => item.CourseID == courseId);
                List<string[]> downloadOfflineUrl = new List<string[]>();

                if (course == null || course.CourseWareList == null || course.CourseWareList.Count == 0)
                {
                    CommHelp.ShowInfo("课程还没有上传课件！");

                    return;
                }


                LoadingHandler.Show(this, (LoadingArgs args) =>
                {
                    args.Caption = "正在下载，请稍后...";
                    args.Change();
                    try
                    {

                        if (course.CourseWareList != null)
                        {
                            foreach (var courseWare in course.CourseWareList)
                            {
                                var array = new string[] { courseWare.Remote, courseId, string.Empty, "false" };
                                downloadOfflineUrl.Add(array);
                            }
                        }

                        // DownloadFile logs and skips any file that fails, and SaveFileCourse marks
                        // the course downloaded only when every file arrived.
                        if (downloadOfflineUrl.Count > 0 && DownloadFile(downloadOfflineUrl))
                        {
                            SaveFileCourse(courseId);
                        }

                    }
                    catch (Exception ce)
                    {
                        SysLog.Log(SysInfo.ID, CommHelp.GetTime(), "DownloadOfflineFiles", ce);
                    }
                });

            }
            else
            {
                CommHelp.ShowInfo("请重新登录后下载！");
            }
        }
        /// <summary>
        /// Clears the courseware flag both on the course in memory and in the local store. The list
        /// is redrawn after the catch, so it redraws even when that failed.
        /// </summary>
        private void DeleteOfflineFiles(Object sender, EventArgs e)
        {
            DialogResult dialogResult = CommHelp.ShowQuestion("确定删除吗？");
            if (dialogResult == DialogResult.Yes)
            {
                try
                {
                    int rowIndex = Convert.ToInt32(((ImageButton)sender).Tag.ToString());
                    string courseId = listViewCourse.Items[rowIndex].SubItems[CourseID.Index].Text;

                    ExamListBus examListBusiness = new ExamListBus(currentCourseList);
                    CoursesModel course = examListBusiness.GetCourse(courseId);
                    course.CourseWareDownLoaded = false;


                    new CourseWaresBus().setNotDownLoad(int.Parse(courseId), course.ClassID);
                }
                catch (Exception ce)
                {
                    SysLog.Log(SysInfo.ID, CommHelp.GetTime(), "DeleteOfflineFiles", ce);
                }
                ReloadCourse(false);
            }
        }

        /// <summary>
        /// Opens the preview dialog for the course in that row, found by its ID in
        /// currentCourseList.
        /// </summary>
        private void ButtonCoursePreview_Click(object sender, EventArgs e)
        {
            ExamListBus examListBusiness = new ExamListBus(currentCourseList);

            int rowIndex = Convert.ToInt32(((ImageButton)sender).Tag.ToString());
            string courseId = listViewCourse.Items[rowIndex].SubItems[CourseID.Index].Text;

            PreviewWindow previewWindow = new PreviewWindow(examListBusiness.GetCourse(courseId));
            previewWindow.ShowDialog();
        }

        /// <summary>
        /// Before teaching, it asks the server whether the course changed and whether this class
        /// already had it. If the server call throws, the course starts anyway with local data. If
        /// the course changed, it stops so the teacher downloads again first.
        /// </summary>
        private void ButtonCourseStart_Click(object sender, EventArgs e)
        {

            DialogResult dr = CommHelp.ShowQuestion("确定开始课程吗？");
            if (dr == DialogResult.Yes)
            {
                ExamListBus examListBusiness = new ExamListBus(currentCourseList);

                int rowIndex = Convert.ToInt32(((ImageButton)sender).Tag.ToString());
                string courseId = listViewCourse.Items[rowIndex].SubItems[CourseID.Index].Text;

                SelectedCourseItemIndex = rowIndex;

                CoursesModel course = examListBusiness.GetCourse(courseId);

                bool isTraining = true;

                try
                {
                    JArray courseInfo = ExamListBus.GetCourseInfoFromServer(courseId);
                    // An empty answer from the server skips the change check.
                    if (courseInfo.Count > 0 && ExamListBus.hasChanged(course, courseInfo))
                    {
                        CommHelp.ShowInfo("服务器已更新当前课程，请先更新!");
                        return;
                    }
                    //课程已上过
                    if (ExamListBus.isUsed(courseId, course.ClassID))
                    {
                        CommHelp.ShowInfo("您已经上过这节课程了!");
                        isTraining = false;

                        // Records the class in the local store and in memory. Example: DidClasses
                        // "" with ClassID "12" becomes ",12", and splitting on ',' still finds
                        // "12", so the row is drawn disabled and sorted to the end.
                        ExamListBus.UpdateDidClass(courseId, course.ClassID);
                        course.DidClasses = course.DidClasses + "," + course.ClassID;

                        ReloadCourse(true);
                    }
                }
                catch (Exception ce)
                {
                    isTraining = true;
                    SysLog.Log(SysInfo.ID, CommHelp.GetTime(), "ButtonCourseStart_Click", ce);
                }

                if (isTraining)
                {
                    TeachWindow teachWindow = new TeachWindow(currentTeacherClass, course);
                    RequestBehaviorLog.TBeginTrainingLog(Convert.ToInt32(courseId));
                    // This form hides and is passed as owner to the teaching window.
                    this.Hide();
                    teachWindow.Show(this);
                    teachWindow.BringToFront();
                }
            }
        }



        /// <summary>
        /// Shared look of the row buttons; the 35-pixel height matches the row height set by the
        /// ilCourse image list.
        /// </summary>
        private void formatCustomButton(ImageButton customButton)
        {
            customButton.Width = 88;
            customButton.Height = 35;
            customButton.Font = new Font("微软雅黑", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            customButton.ForeColor = Color.White;
            customButton.SizeMode = PictureBoxSizeMode.CenterImage;
        }

        /// <summary>
        /// Disabling also turns off the page buttons and shows the spinner. Enabling leaves the
        /// page buttons alone, because initPage sets them from the page position.
        /// </summary>
        private void EnabledControl(bool enabled)
        {
            comboBoxClass.Enabled = enabled;
            btn_device.Enabled = enabled;
            cbUpdateOffline.Enabled = enabled;
            pbLoading.Visible = !enabled;

            if(!enabled)
            {
                picbox_next.Enabled = enabled;
                picbox_prev.Enabled = enabled;
            }
        }

        /// <summary>
        /// Items.Clear resets the selection, so setting SelectedIndex to 0 afterwards always raises
        /// SelectedIndexChanged and loads that class. With no classes the controls are enabled here.
        /// </summary>
        private void BindClassCombox(ClassExamBus ceb, bool selectFirst=true)
        {
            comboBoxClass.Items.Clear();

            // Reads from the local store only; the sync in DoWork is what refreshes it.
            teacherClassList = ceb.GetTeacherClassesFromLocal(SysInfo.ID);

            foreach (ClassListModel classItem in teacherClassList)
            {
                comboBoxClass.Items.Add(classItem.ClassName);
            }

            // With selectFirst false and classes present, nothing is selected here; the caller
            // restores its own index.
            if (selectFirst && comboBoxClass.Items.Count > 0)
            {
                comboBoxClass.SelectedIndex = 0;
            }
            else if (comboBoxClass.Items.Count == 0)
            {
                // No class to select, so nothing else enables the controls again.
                EnabledControl(true);
            }
        }




        /// <summary>
        /// Refreshes offline flags when asked, sorts currentCourseList and rebuilds the rows from
        /// pageStart up to pageEnd. Courses the class has not had come first, then those with
        /// downloaded exercises, then higher IDs first. Example: 5 (done), 9 (not downloaded) and 7
        /// (downloaded) give 7, 9, 5.
        /// </summary>
        private void ReloadCourse(bool refreshOffline)
        {
            try
            {
                if (refreshOffline)
                {
                    ClassExamBus localClassExamBusiness = new ClassExamBus();
                    currentCourseList = localClassExamBusiness.getOfflineCourses(currentCourseList);
                }

                currentCourseList = currentCourseList.OrderBy((CoursesModel d) =>
                {
                    return d.DidClasses.Split(',').Contains(d.ClassID);
                }).ThenByDescending(d => d.CourseOffline).ThenByDescending(d => Convert.ToInt32(d.CourseID)).ToList();

                // Invoke runs the rebuild on the form's own thread, blocking until it ends; called
                // from that thread it runs directly.
                this.Invoke(new Action(() => {
                    listViewCourse.Items.Clear();
                    listViewCourse.BeginUpdate();
                    for (int i = pageStart; i < pageEnd; i++)
                    {
                        // Stops early when pageEnd exceeds the list, such as after the sorted list
                        // got shorter.
                        if (i >= currentCourseList.Count) {
                            break;
                        }

                        CoursesModel course = currentCourseList[i];
                        ListViewItem listViewItem = new ListViewItem(course.CourseID);
                        listViewItem.SubItems.Add(course.CourseTitle);

                        if (course.CourseOffline)
                        {
                            listViewItem.SubItems.Add("True");
                        }
                        else
                        {
                            listViewItem.SubItems.Add("False");
                        }

                        if (course.CourseWareDownLoaded)
                        {
                            listViewItem.SubItems.Add(Model.Enum.Enum_CourseWares_Stat.Downloaded.ToString());
                        }
                        else
                        {
                            listViewItem.SubItems.Add(Model.Enum.Enum_CourseWares_Stat.NotDownLoad.ToString());
                        }


                        // Empty cells for the start and preview columns, which only hold embedded
                        // buttons.
                        listViewItem.SubItems.Add("");
                        listViewItem.SubItems.Add("");

                        listViewCourse.Items.Add(listViewItem);


                        // The button row index is relative to the page: with pageStart 10, course
                        // 12 binds to row 2.
                        if (!string.IsNullOrEmpty(course.DidClasses) && course.DidClasses.Split(',').Contains(course.ClassID))
                        {
                            listViewCourse_BindButton(i - pageStart, false);
                        }
                        else
                        {
                            listViewCourse_BindButton(i - pageStart, true);
                        }

                    }
                }));
            }
            catch(Exception ce)
            {
                SysLog.Log(SysInfo.ID, CommHelp.GetTime(), "ReloadCourse", ce);
            }
            finally
            {
                // EndUpdate runs in finally so that the BeginUpdate above is closed even when a
                // row failed.
                this.Invoke(new Action(() =>
                {
                    listViewCourse.EndUpdate();
                }));
            }
        }


        /// <summary>
        /// Downloads a course's exercises. It first refreshes the course from the server when that
        /// copy changed, then fetches each exercise and saves it locally. The images found in
        /// question and sub-question HTML are queued for download, and at the end the course is
        /// marked offline.
        /// </summary>
        private void DownloadAlternatelyCourse(Object sender, EventArgs e)
        {
            if (!HttpRequestHelp.isOnline())
            {
                CommHelp.ShowInfo("当前网络不通畅！");
                return;
            }



            if (SysInfo.ID != null && SysInfo.ID != "")
            {
                int rowIndex = Convert.ToInt32(((ImageButton)sender).Tag.ToString());
                string courseId = listViewCourse.Items[rowIndex].SubItems[CourseID.Index].Text;
                List<string[]> downloadOfflineUrl = new List<string[]>();

                LoadingHandler.Show(this, (LoadingArgs args) =>
                {
                    args.Caption = "正在下载，请稍后...";
                    args.Change();
                    CoursesModel course = currentCourseList.Find(item => item.CourseID == courseId);

                    //先更新课程
                    try
                    {
                        JArray courseInfo = ExamListBus.GetCourseInfoFromServer(courseId);
                        if (courseInfo.Count > 0 && ExamListBus.hasChanged(course, courseInfo))
                        {
                            // Rewrites the course's Exercise_Ids and courseware in place, so the
                            // loop below uses the server's current list.
                            UpdateLocallyExamData(course, courseInfo);
                        }
                    }
                    catch (Exception ce)
                    {
                        SysLog.Log(SysInfo.ID, CommHelp.GetTime(), "DownloadOfflineCourse_Get_updateRequest", ce);
                    }



                    string courseDir = SysInfo.CoursesPath + @"\" + courseId;
                    if (!Directory.Exists(courseDir))
                    {
                        Directory.CreateDirectory(courseDir);
                    }

                    DirectoryInfo directoryInfo = new DirectoryInfo(courseDir);

                    try
                    {
                        // Empty entries are skipped: "3,,4," yields exercises 3 and 4.
                        List<string> exerciseIdList = course.Exercise_Ids.Split(',').ToList();
                        foreach (string exerciseId in exerciseIdList)
                        {
                            if (exerciseId == string.Empty)
                            {
                                continue;
                            }

                            string exerciseDir = courseDir + "\\" + exerciseId;
                            if (!Directory.Exists(exerciseDir))
                            {
                                Directory.CreateDirectory(exerciseDir);
                            }

                            string requestResult = GetExerciseFromServer(exerciseId);

                            JObject jsonObject = JObject.Parse(requestResult);
                            // Only a response whose stat is "0" is processed. Any other value ends
                            // the download, logged below, and the course is not marked.
                            if (jsonObject["stat"].ToString() == "0")
                            {
                                // Backslashes are stripped from the topic HTML before its image
                                // URLs are pulled out.
                                string[] imgs = CommHelp.GetHtmlImageUrlList(jsonObject["data"][0]["topic"].ToString().Replace(@"\", ""));

                                // Each image becomes [url, courseId, exerciseId, "true"], which
                                // DownloadFile saves under the course folder in the exercise's own
                                // subfolder.
                                downloadOfflineUrl = DownImage(courseId, exerciseId, imgs, downloadOfflineUrl);


                                // Images inside sub-questions go under each sub-question's own
                                // folder, where the question page looks for them.
                                if (jsonObject["data"][0]["subQuestions"].ToString() != "" && jsonObject["data"][0]["subQuestions"].Count() > 0)
                                {
                                    foreach (JToken item in jsonObject["data"][0]["subQuestions"])
                                    {
                                        string[] imgs2 = CommHelp.GetHtmlImageUrlList(item["topic"].ToString().Replace(@"\", ""));
                                        Directory.CreateDirectory(courseDir + "\\" + item["id"]);
                                        downloadOfflineUrl = DownImage(courseId, item["id"].ToString(), imgs2, downloadOfflineUrl);
                                    }
                                }

                                // The exercise is stored locally only after its images were
                                // queued, and only for a stat of "0".
                                new ExerciseBus().Add(jsonObject, Convert.ToInt32(courseId), Convert.ToInt32(course.ClassID));
                            }
                            else
                            {
                                throw new Exception("exercise " + exerciseId + ": " + jsonObject["msg"]);
                            }
                        }



                        // The result is not checked, so images that failed, which DownloadFile
                        // only logs, do not stop SaveCourse.
                        if (downloadOfflineUrl.Count > 0)
                        {
                            DownloadFile(downloadOfflineUrl);
                        }


                        // This marks the exercises as downloaded unless an exception stopped the
                        // loop, including an exercise the server did not give.
                        SaveCourse(courseId);
                    }
                    catch (Exception ce)
                    {
                        SysLog.Log(SysInfo.ID, CommHelp.GetTime(), "DownloadOfflineCourse_Get", ce);
                    }
                });

            }
            else
            {
                CommHelp.ShowInfo("请重新登录后下载！");
            }
        }

        /// <summary>
        /// Appends one entry per image to the list passed in and returns that same list.
        /// </summary>
        private List<string[]> DownImage(string courseID, string exerciseId, string[] imgs, List<string[]> downloadOfflineUrl)
        {
            foreach (string img in imgs)
            {
                var array = new string[] { img, courseID, exerciseId, "true" };
                downloadOfflineUrl.Add(array);
            }

            return downloadOfflineUrl;
        }

        /// <summary>
        /// Posts the exercise ID to the question-list API and returns the response text, which the
        /// caller parses as JSON.
        /// </summary>
        private static string GetExerciseFromServer(string exerciseId)
        {
            List<ParameterObj> requestParameters = new List<ParameterObj>();
            requestParameters.Add(new ParameterObj
            {
                Key = "exerciseId",
                Value = exerciseId
            });



            HttpRequestHelp httpRequestHelp = new HttpRequestHelp(requestParameters);
            return httpRequestHelp.RequestWithBytesPostData(APIUrl.ListQuestions);
        }


        /// <summary>
        /// Turns the server's course entries into ExamListModel rows and persists them with
        /// CreateExamListData. It also copies the new exercise IDs, courseware and update time onto
        /// localCourse. With several entries, the last one's values end up on localCourse.
        /// </summary>
        private static void UpdateLocallyExamData(CoursesModel localCourse, JArray courseList)
        {
            IList<ExamListModel> courseModelList = new List<ExamListModel>();
            foreach (JToken item in courseList)
            {
                string classList = item["classlist"].ToString();
                string classIDs = "";
                string[] classids = classList.Split(',');
                foreach (string classEntry in classids)
                {
                    // Keeps the part before '|' of each entry: "12|x,15|y" builds ",12,15".
                    classIDs = classIDs + "," + classEntry.Split('|')[0];
                }
                JArray coursewares = (JArray)item["coursewares"];
                IList<CourseWareModel> courseWareList = new List<CourseWareModel>();
                foreach (JToken crs in coursewares)
                {
                    CourseWareModel courseWare = new CourseWareModel(
                       crs["id"].ToString(),
                       crs["task_id"].ToString(),
                       item["classid"].ToString(),
                       crs["title"].ToString(),
                       crs["path"].ToString(),
                       crs["remote"].ToString(),
                       crs["stat"].ToString(),
                       crs["created"].ToString(),
                       crs["updated"].ToString());
                    courseWareList.Add(courseWare);
                }

                /***课件多班级**/
                ExamListModel examModel = new ExamListModel();
                // Substring(1) drops the leading comma, giving "12,15"; this throws when classIDs
                // is empty.
                examModel.classid = classIDs.Substring(1);
                string[] examClassids = examModel.classid.Split(',');
                foreach (string classID in examClassids)
                {
                    // Adds a copy of every courseware for each class ID, after the ones already
                    // added under the entry's own classid.
                    foreach (JToken crs in coursewares)
                    {
                        CourseWareModel courseWare = new CourseWareModel(
                           crs["id"].ToString(),
                           crs["task_id"].ToString(),
                           classID,
                           crs["title"].ToString(),
                           crs["path"].ToString(),
                           crs["remote"].ToString(),
                           crs["stat"].ToString(),
                           crs["created"].ToString(),
                           crs["updated"].ToString());
                        courseWareList.Add(courseWare);
                    }
                }

                examModel.etype = item["examType"].ToString();
                examModel.exercise_ids = item["exerciseIds"].ToString();
                examModel.id = Convert.ToInt32(item["id"]);
                examModel.title = item["title"].ToString();
                examModel.exercise_status = 0;
                examModel.coursewares = courseWareList;
                // A missing didClasses or updated field becomes an empty string.
                examModel.didClasses = (item["didClasses"] == null ? "" : item["didClasses"].ToString());
                examModel.updateTime = (item["updated"] == null ? "" : item["updated"].ToString());
                examModel.teacherid = localCourse.teacherid;

                courseModelList.Add(examModel);

                localCourse.updateTime = examModel.updateTime;
                localCourse.Exercise_Ids = examModel.exercise_ids;
                localCourse.CourseWareList = courseWareList.ToList();
            }

            ClassExamBus.CreateExamListData(courseModelList);
        }





        /// <summary>
        /// Deletes the course's exercises and exercise history from the local store for this class,
        /// clears CourseOffline and redraws. The redraw runs even when deletion threw.
        /// </summary>
        private void DeleteCourse(Object sender, EventArgs e)
        {

            DialogResult dialogResult = CommHelp.ShowQuestion("确定删除吗？");
            if (dialogResult == DialogResult.Yes)
            {
                int rowIndex = Convert.ToInt32(((ImageButton)sender).Tag.ToString());
                string courseId = listViewCourse.Items[rowIndex].SubItems[CourseID.Index].Text;

                ExamListBus examListBusiness = new ExamListBus(currentCourseList);
                CoursesModel course = examListBusiness.GetCourse(courseId);

                try
                {
                    ExerciseBus exerciseBus = new ExerciseBus();
                    //删除本地数据库数据
                    exerciseBus.Delete(course.ClassID, courseId);
                    //删除本地习题缓存
                    ExerciseHistoryBus.DeleteExerciseHistory(courseId, course.ClassID);

                    course.CourseOffline = false;
                }
                catch (Exception ce)
                {
                    SysLog.Log(SysInfo.ID, CommHelp.GetTime(), "DeleteCourse", ce);
                }
                ReloadCourse(false);
            }
        }

        /// <summary>
        /// Downloads each entry [url, courseId, subfolder, useSubfolder] to CoursesPath\courseId,
        /// or to CoursesPath\courseId\subfolder when the flag is "true". The file name comes from
        /// the URL: ".../q1.png" with 42 and 7 becomes CoursesPath\42\7\q1.png. Each failed file is
        /// logged and skipped, and the method returns false.
        /// </summary>
        private bool DownloadFile(List<string[]> downloadUrl)
        {
            bool downloaded = true;
            try
            {
                foreach (var array in downloadUrl)
                {
                    string courseId = array[1];
                    string courseDir = Path.Combine(SysInfo.CoursesPath, courseId);
                    // A URL that Uri rejects throws before the inner try, so the outer catch ends
                    // the whole loop with false.
                    Uri uri = new Uri(array[0]);
                    string fileFullName = string.Empty;
                    try
                    {
                        if (bool.Parse(array[3]))
                        {
                            fileFullName = Path.Combine(courseDir, array[2], Path.GetFileName(array[0]));

                        }
                        else
                        {
                            fileFullName = Path.Combine(courseDir, Path.GetFileName(array[0]));
                        }

                        // Only the course folder is created here; subfolders must already exist,
                        // which DownloadAlternatelyCourse makes sure of.
                        if (!Directory.Exists(courseDir))
                        {
                            Directory.CreateDirectory(courseDir);
                        }

                        // WebClient.DownloadFile is synchronous and overwrites a file already at
                        // that path.
                        using (var web = new WebClient())
                        {
                            web.DownloadFile(uri, fileFullName);
                        }
                    }
                    catch (Exception ce)
                    {
                        downloaded = false;
                        SysLog.Log(SysInfo.ID, CommHelp.GetTime(), "DownloadFile", ce);
                    }
                }
            }
            catch (Exception ce)
            {
                downloaded = false;
                SysLog.Log(SysInfo.ID, CommHelp.GetTime(), "DownloadFile", ce);
            }
            return downloaded;
        }



        private void Wc_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
        }

        /// <summary>
        /// Marks the exercises downloaded on the course in memory only, then redraws so its buttons
        /// change.
        /// </summary>
        private void SaveCourse(string courseID)
        {
            try
            {
                ExamListBus examListBusiness = new ExamListBus(currentCourseList);
                CoursesModel course = examListBusiness.GetCourse(courseID);

                course.CourseOffline = true;

                ReloadCourse(false);
            }
            catch (Exception ce)
            {
                SysLog.Log(SysInfo.ID, CommHelp.GetTime(), "SaveCourse", ce);
            }
        }



        /// <summary>
        /// Sets the courseware flag in memory and in the local store, then redraws.
        /// </summary>
        private void SaveFileCourse(string courseID)
        {
            try
            {
                ExamListBus examListBusiness = new ExamListBus(currentCourseList);
                CoursesModel course = examListBusiness.GetCourse(courseID);

                course.CourseWareDownLoaded = true;


                new CourseWaresBus().setDownloaded(int.Parse(course.CourseID), course.ClassID);

                ReloadCourse(false);
            }
            catch (Exception ce)
            {
                SysLog.Log(SysInfo.ID, CommHelp.GetTime(), "SaveCourse", ce);
            }
        }


        /// <summary>
        /// Derives the row range from page and enables next only if more rows follow. Example:
        /// pageSize 10 and 25 courses give page 0 as rows 0 to 10 with next on, and page 2 as rows
        /// 20 to 25 with next off. With exactly 20 courses, page 1 ends at 20 with next off.
        /// </summary>
        private void initPage()
        {
            pageStart = page * pageSize;
            if (currentCourseList.Count > (page + 1) * pageSize)
            {
                pageEnd = (page + 1) * pageSize;
                picbox_next.Enabled = true;
            }
            else
            {
                pageEnd = currentCourseList.Count;
                picbox_next.Enabled = false;
            }
            if (page <= 0)
            {
                picbox_prev.Enabled = false;
            }
            else
            {
                picbox_prev.Enabled = true;
            }
        }

        private void picbox_prev_Click(object sender, EventArgs e)
        {
            // At page 0 it stays, but the list is still redrawn.
            if (page > 0)
            {
                page--;
            }
            initPage();
            ReloadCourse(false);
        }

        private void picbox_next_Click(object sender, EventArgs e)
        {
            // Rounds up the page count: 25 courses at 10 a page gives 2, plus one for the
            // remainder, so 3. With no courses it is 0 and page stays 0.
            int totalCount = currentCourseList.Count / pageSize;
            if (currentCourseList.Count % pageSize > 0)
            {
                totalCount++;
            }
            if (page < totalCount - 1)
            {
                page++;
            }
            initPage();
            ReloadCourse(false);
        }

        /// <summary>
        /// Disposes the designer's component container, which owns the two image lists, before the
        /// base form.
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
        /// Builds the designer layout. The column order fixes the indexes read through
        /// CourseID.Index and the other headers, and the ilCustomButton order fixes the image
        /// indexes used by the button setters. The student ID column has width 0, so only names
        /// show. The 1×35 SmallImageList makes course rows tall enough for the embedded buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HomeForm));
            this.ilCustomButton = new System.Windows.Forms.ImageList(this.components);
            this.skinSplitContainer_content = new TeacherTerminal.Comm.SplitContainerEx();
            this.listViewStudent = new TeacherTerminal.Comm.ListViewEx();
            this.StudentID = new System.Windows.Forms.ColumnHeader();
            this.StudentName = new System.Windows.Forms.ColumnHeader();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.pbLoading = new System.Windows.Forms.PictureBox();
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
            this.skinPanel_title = new System.Windows.Forms.Panel();
            this.pic_logo = new System.Windows.Forms.PictureBox();
            this.pic_button_split = new System.Windows.Forms.PictureBox();
            this.btn_device = new System.Windows.Forms.ImageButton();
            this.cbUpdateOffline = new System.Windows.Forms.ImageButton();
            this.comboBoxClass = new System.Windows.Forms.ComboBox();
            this.labelWelcome = new System.Windows.Forms.Label();
            this.pic_title_logo = new System.Windows.Forms.PictureBox();
            this.labelInfo = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.skinSplitContainer_content)).BeginInit();
            this.skinSplitContainer_content.Panel1.SuspendLayout();
            this.skinSplitContainer_content.Panel2.SuspendLayout();
            this.skinSplitContainer_content.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLoading)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picbox_next)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picbox_prev)).BeginInit();
            this.skinPanel_title.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_logo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_button_split)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_device)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbUpdateOffline)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_title_logo)).BeginInit();
            this.SuspendLayout();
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
            this.skinSplitContainer_content.Panel2.Controls.Add(this.splitContainer1);
            this.skinSplitContainer_content.Panel2MinSize = 0;
            this.skinSplitContainer_content.Size = new System.Drawing.Size(1025, 583);
            this.skinSplitContainer_content.SplitterDistance = 145;
            this.skinSplitContainer_content.SplitterWidth = 9;
            this.skinSplitContainer_content.TabIndex = 1;
            // 
            // listViewStudent
            // 
            this.listViewStudent.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.StudentID,
            this.StudentName});
            this.listViewStudent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewStudent.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.listViewStudent.FullRowSelect = true;
            this.listViewStudent.Location = new System.Drawing.Point(0, 0);
            this.listViewStudent.MultiSelect = false;
            this.listViewStudent.Name = "listViewStudent";
            this.listViewStudent.Size = new System.Drawing.Size(145, 583);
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
            this.StudentName.Width = 120;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.pbLoading);
            this.splitContainer1.Panel1.Controls.Add(this.listViewCourse);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.picbox_next);
            this.splitContainer1.Panel2.Controls.Add(this.picbox_prev);
            this.splitContainer1.Size = new System.Drawing.Size(871, 583);
            this.splitContainer1.SplitterDistance = 506;
            this.splitContainer1.TabIndex = 0;
            // 
            // pbLoading
            // 
            this.pbLoading.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pbLoading.BackColor = System.Drawing.Color.Transparent;
            this.pbLoading.Image = global::TeacherTerminal.Properties.Resources.loading;
            this.pbLoading.Location = new System.Drawing.Point(375, 226);
            this.pbLoading.Name = "pbLoading";
            this.pbLoading.Size = new System.Drawing.Size(48, 48);
            this.pbLoading.TabIndex = 47;
            this.pbLoading.TabStop = false;
            this.pbLoading.Visible = false;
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
            this.listViewCourse.Size = new System.Drawing.Size(871, 506);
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
            this.picbox_next.Location = new System.Drawing.Point(420, 18);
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
            this.picbox_prev.Location = new System.Drawing.Point(355, 18);
            this.picbox_prev.Name = "picbox_prev";
            this.picbox_prev.NormalImage = global::TeacherTerminal.Properties.Resources.picbox_prev;
            this.picbox_prev.Size = new System.Drawing.Size(55, 55);
            this.picbox_prev.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picbox_prev.TabIndex = 4;
            this.picbox_prev.TabStop = false;
            this.picbox_prev.Click += new System.EventHandler(this.picbox_prev_Click);
            // 
            // skinPanel_title
            // 
            this.skinPanel_title.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.skinPanel_title.BackColor = System.Drawing.Color.Transparent;
            this.skinPanel_title.Controls.Add(this.pic_logo);
            this.skinPanel_title.Controls.Add(this.pic_button_split);
            this.skinPanel_title.Controls.Add(this.btn_device);
            this.skinPanel_title.Controls.Add(this.cbUpdateOffline);
            this.skinPanel_title.Controls.Add(this.comboBoxClass);
            this.skinPanel_title.Controls.Add(this.labelWelcome);
            this.skinPanel_title.Controls.Add(this.pic_title_logo);
            this.skinPanel_title.Controls.Add(this.labelInfo);
            this.skinPanel_title.Location = new System.Drawing.Point(0, 0);
            this.skinPanel_title.Name = "skinPanel_title";
            this.skinPanel_title.Size = new System.Drawing.Size(1024, 80);
            this.skinPanel_title.TabIndex = 0;
            // 
            // pic_logo
            // 
            this.pic_logo.Image = global::TeacherTerminal.Properties.Resources.logo;
            this.pic_logo.Location = new System.Drawing.Point(27, 8);
            this.pic_logo.Name = "pic_logo";
            this.pic_logo.Size = new System.Drawing.Size(101, 63);
            this.pic_logo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pic_logo.TabIndex = 29;
            this.pic_logo.TabStop = false;
            // 
            // pic_button_split
            // 
            this.pic_button_split.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pic_button_split.Image = global::TeacherTerminal.Properties.Resources.top_line1;
            this.pic_button_split.Location = new System.Drawing.Point(807, 22);
            this.pic_button_split.Name = "pic_button_split";
            this.pic_button_split.Size = new System.Drawing.Size(1, 32);
            this.pic_button_split.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pic_button_split.TabIndex = 19;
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
            this.btn_device.Location = new System.Drawing.Point(917, 16);
            this.btn_device.Name = "btn_device";
            this.btn_device.NormalImage = global::TeacherTerminal.Properties.Resources.Sign;
            this.btn_device.Size = new System.Drawing.Size(92, 46);
            this.btn_device.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.btn_device.TabIndex = 18;
            this.btn_device.TabStop = false;
            this.btn_device.Click += new System.EventHandler(this.btn_device_Click);
            // 
            // cbUpdateOffline
            // 
            this.cbUpdateOffline.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbUpdateOffline.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cbUpdateOffline.DownImage = global::TeacherTerminal.Properties.Resources.Refresh_down;
            this.cbUpdateOffline.EnabledImage = global::TeacherTerminal.Properties.Resources.Refresh_enabled;
            this.cbUpdateOffline.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.cbUpdateOffline.HoverImage = global::TeacherTerminal.Properties.Resources.Refresh1;
            this.cbUpdateOffline.Location = new System.Drawing.Point(819, 16);
            this.cbUpdateOffline.Name = "cbUpdateOffline";
            this.cbUpdateOffline.NormalImage = global::TeacherTerminal.Properties.Resources.Refresh;
            this.cbUpdateOffline.Size = new System.Drawing.Size(92, 46);
            this.cbUpdateOffline.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.cbUpdateOffline.TabIndex = 16;
            this.cbUpdateOffline.TabStop = false;
            this.cbUpdateOffline.Click += new System.EventHandler(this.cbUpdateOffline_Click);
            // 
            // comboBoxClass
            // 
            this.comboBoxClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxClass.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.comboBoxClass.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            this.comboBoxClass.FormattingEnabled = true;
            this.comboBoxClass.Location = new System.Drawing.Point(387, 26);
            this.comboBoxClass.Name = "comboBoxClass";
            this.comboBoxClass.Size = new System.Drawing.Size(177, 27);
            this.comboBoxClass.TabIndex = 15;
            this.comboBoxClass.SelectedIndexChanged += new System.EventHandler(this.comboBoxClass_SelectedIndexChanged);
            // 
            // labelWelcome
            // 
            this.labelWelcome.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelWelcome.BackColor = System.Drawing.Color.Transparent;
            this.labelWelcome.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelWelcome.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(161)))), ((int)(((byte)(28)))));
            this.labelWelcome.Location = new System.Drawing.Point(602, 24);
            this.labelWelcome.Name = "labelWelcome";
            this.labelWelcome.Size = new System.Drawing.Size(194, 29);
            this.labelWelcome.TabIndex = 14;
            this.labelWelcome.Text = "老师";
            this.labelWelcome.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pic_title_logo
            // 
            this.pic_title_logo.BackColor = System.Drawing.Color.Transparent;
            this.pic_title_logo.Image = global::TeacherTerminal.Properties.Resources.MainLogo1;
            this.pic_title_logo.Location = new System.Drawing.Point(225, 17);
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
            this.labelInfo.Location = new System.Drawing.Point(275, 25);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(96, 28);
            this.labelInfo.TabIndex = 9;
            this.labelInfo.Text = "班级管理";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(1024, 667);
            this.Controls.Add(this.skinSplitContainer_content);
            this.Controls.Add(this.skinPanel_title);
            this.Name = "HomeForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Main";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.skinSplitContainer_content.Panel1.ResumeLayout(false);
            this.skinSplitContainer_content.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.skinSplitContainer_content)).EndInit();
            this.skinSplitContainer_content.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbLoading)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picbox_next)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picbox_prev)).EndInit();
            this.skinPanel_title.ResumeLayout(false);
            this.skinPanel_title.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_logo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_button_split)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_device)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbUpdateOffline)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_title_logo)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
