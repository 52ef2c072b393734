/*
 * Shows the courses of one teacher's class as a paged list and gives each row embedded buttons for
 * exercise download or delete, courseware download or delete, starting a class and previewing.
 * BindCourseDataList loads the courses, resets paging and calls ReloadCourse, which sorts
 * currentCourseList and rebuilds only the rows between pageStart and pageEnd. Each button stores
 * its row index in Tag. Its click handler reads the course ID from that row, finds the matching
 * course in currentCourseList, changes it, and then calls ReloadCourse(false) to redraw. initPage
 * must run before ReloadCourse whenever the page or the list changes, so that the row bounds match
 * the list.
 */
using Business;
using Comm;
using TeacherTerminal.Comm.LoadingForm;
using Model;
using Model.Enum;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace TeacherTerminal.UserControls
{
    public partial class CourseUserControl : UserControl
    {
        //分页加载的小部件
        private int pageStart;
        private int pageEnd;
        /// <summary>
        /// Read once, when the control is built. It is both the number of rows per page and the
        /// divisor picbox_next_Click uses to count pages.
        /// </summary>
        private int pageSize = Convert.ToInt16(ConfigHelp.GetValue("PageSize"));
        private int page;
        /// <summary>
        /// Set by BindCourseDataList. It is later handed to TeachWindow when a class starts.
        /// </summary>
        private ClassListModel currentTeacherClass;
        /// <summary>
        /// The selected class's courses. ReloadCourse re-sorts this list on every call. Row buttons
        /// find their course here by matching the course ID string, so a course missing from this
        /// list cannot be acted on.
        /// </summary>
        private List<CoursesModel> currentCourseList = new List<CoursesModel>();
        /// <summary>
        /// Fetched for the logged-in teacher (SysInfo.ID). Its only use here is as input when
        /// GetClassCourse narrows it to one class.
        /// </summary>
        private List<CoursesModel> allCourseList = new List<CoursesModel>();
        public CourseUserControl()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The form that is hidden when a class starts and is passed as owner to TeachWindow. It
        /// has to be assigned before the start button is clicked.
        /// </summary>
        public Form Owner { get; set; }
        private void CourseUserControl_Load(object sender, EventArgs e)
        {
            // Each button's Tag holds a row index, so rows must stay in the order in which
            // ReloadCourse adds them. IsSort is cleared once, when the control loads.
            this.listViewCourse.IsSort = false;
        }

        //加载课程
        public void BindCourseDataList(ClassListModel _currentTeacherClass)
        {
            this.currentTeacherClass = _currentTeacherClass;
            ClassExamBus bll = new ClassExamBus();
            allCourseList = bll.GetExamList(SysInfo.ID);
            currentCourseList = bll.GetClassCourse(currentTeacherClass.ClassID, allCourseList);
            // Going back to the first page and recomputing the bounds before reloading keeps
            // pageStart and pageEnd in range for the newly loaded list.
            page = 0;
            initPage();
            // ReloadCourse sends its list-view work through Invoke, so it can run inside this
            // loading callback. Passing true makes it re-read the offline flags before drawing.
            LoadingHandler.Show(this, args =>
            {
                args.Caption = "正在加载，请稍后...";
                args.Change();
                ReloadCourse(true);
            });
        }

        /// <summary>
        /// Embeds four buttons in one row, in columns 2 to 5. Those are CourseOffline, FileOffline,
        /// CourseStart and CoursePreview, in the designer's column order. rowIndex is the row's
        /// position in the list view, not its index in currentCourseList. The set…Button helpers
        /// read that row's subitems, so the ListViewItem has to be added before this is called.
        /// </summary>
        private void listViewCourse_BindButton(int rowIndex, bool rowEnabled = true)
        {
            try
            {
                ImageButton courseButton = setCourseButton(rowIndex);
                ImageButton fileButton = setFileButton(rowIndex);
                ImageButton startButton = setClassBeginsButton(rowIndex);
                ImageButton previewButton = setPreviewButton(rowIndex);

                // A false rowEnabled marks a course already taught in this class. Disabling
                // happens after the helpers run, so it overrides the Enabled = true that
                // setFileButton sets.
                if (!rowEnabled)
                {
                    courseButton.Enabled = false;
                    fileButton.Enabled = false;
                    startButton.Enabled = false;
                    previewButton.Enabled = false;
                }

                this.listViewCourse.AddEmbeddedControl(courseButton, 2, rowIndex);
                this.listViewCourse.AddEmbeddedControl(fileButton, 3, rowIndex);
                this.listViewCourse.AddEmbeddedControl(startButton, 4, rowIndex);
                this.listViewCourse.AddEmbeddedControl(previewButton, 5, rowIndex);
            }
            catch (Exception ex)
            {
                // If building or embedding fails, the error is logged and the row's later buttons
                // are not embedded.
                SysLog.Log(SysInfo.ID, CommHelp.GetTime(), "listViewCourse_BindButton", ex);
            }

        }

        /// <summary>设置文件下载按纽</summary>
        /// <param name="rowIndex"></param>
        /// <returns>ImageButton</returns>
        private ImageButton setFileButton(int rowIndex)
        {
            // Reads the FileOffline cell, which ReloadCourse fills from CourseWareDownLoaded. If
            // the courseware is downloaded, the button offers deletion through DeleteOfflineFiles;
            // otherwise it offers download through DownloadOfflineFiles. Images 0, 1 and 4 of
            // ilCustomButton give the normal/down, hover and enabled states.
            ImageButton cbutton = new ImageButton();
            formatCustomButton(cbutton);

            cbutton.DownImage = ilCustomButton.Images[0];
            cbutton.EnabledImage = ilCustomButton.Images[4];
            cbutton.HoverImage = ilCustomButton.Images[1];
            cbutton.NormalImage = ilCustomButton.Images[0];

            if (listViewCourse.Items[rowIndex].SubItems[FileOffline.Index].Text == Enum_CourseWares_Stat.Downloaded.ToString())
            {
                cbutton.Text = "删除";
                cbutton.Tag = rowIndex;
                cbutton.Click += new EventHandler(DeleteOfflineFiles);
            }
            else
            {
                cbutton.Text = "下载";
                cbutton.Tag = rowIndex;
                cbutton.Click += new EventHandler(DownloadOfflineFiles);
                cbutton.Enabled = true;
            }

            return cbutton;
        }

        /// <summary>设置习题下载按纽</summary>
        /// <param name="rowIndex"></param>
        /// <returns>ImageButton</returns>
        private ImageButton setCourseButton(int rowIndex)
        {
            // Reads the CourseOffline cell, where ReloadCourse writes "True" or "False" from
            // course.CourseOffline. Downloaded exercises get a delete button wired to
            // DeleteCourse; otherwise the button downloads through DownloadAlternatelyCourse.
            ImageButton cbutton = new ImageButton();
            formatCustomButton(cbutton);

            cbutton.DownImage = ilCustomButton.Images[0];
            cbutton.EnabledImage = ilCustomButton.Images[4];
            cbutton.HoverImage = ilCustomButton.Images[1];
            cbutton.NormalImage = ilCustomButton.Images[0];

            if (listViewCourse.Items[rowIndex].SubItems[CourseOffline.Index].Text == "True")
            {
                cbutton.Text = "删除";
                cbutton.Tag = rowIndex;
                cbutton.Click += new EventHandler(DeleteCourse);
            }
            else
            {
                cbutton.Text = "下载";
                cbutton.Tag = rowIndex;
                cbutton.Click += new EventHandler(DownloadAlternatelyCourse);
            }

            return cbutton;
        }

        /// <summary>设置上课预览按纽</summary>
        /// <param name="rowIndex"></param>
        /// <returns>ImageButton</returns>
        private ImageButton setPreviewButton(int rowIndex)
        {
            ImageButton previewButton = new ImageButton();
            formatCustomButton(previewButton);

            previewButton.DownImage = ilCustomButton.Images[0];
            previewButton.EnabledImage = ilCustomButton.Images[4];
            previewButton.HoverImage = ilCustomButton.Images[1];
            previewButton.NormalImage = ilCustomButton.Images[0];

            previewButton.Text = "预览";
            previewButton.Tag = rowIndex;
            previewButton.Click += new EventHandler(ButtonCoursePreview_Click);

            // Preview needs the exercises stored locally, so the button is disabled and greyed
            // unless the CourseOffline cell reads "True".
            if (listViewCourse.Items[rowIndex].SubItems[CourseOffline.Index].Text != "True")
            {
                previewButton.Enabled = false;
                previewButton.ForeColor = Color.Gray;
            }
            return previewButton;
        }


        /// <summary>设置上课按纽</summary>
        /// <param name="rowIndex"></param>
        /// <returns>ImageButton</returns>
        private ImageButton setClassBeginsButton(int rowIndex)
        {
            // Uses images 2 (normal) and 3 (hover and down), which sets it apart from the other
            // three buttons, which use 0 and 1.
            ImageButton startButton = new ImageButton();
            formatCustomButton(startButton);

            startButton.DownImage = ilCustomButton.Images[3];
            startButton.EnabledImage = ilCustomButton.Images[4];
            startButton.HoverImage = ilCustomButton.Images[3];
            startButton.NormalImage = ilCustomButton.Images[2];

            startButton.Text = "上课";
            startButton.Tag = rowIndex;
            startButton.Click += new EventHandler(ButtonCourseStart_Click);

            // Same rule as preview: a class can start only once the exercises are downloaded.
            if (listViewCourse.Items[rowIndex].SubItems[CourseOffline.Index].Text != "True")
            {
                startButton.Enabled = false;
                startButton.ForeColor = Color.Gray;
            }
            return startButton;
        }

        private void DownloadOfflineFiles(object sender, EventArgs e)
        {
            // Checks run in order: network, then a non-empty login ID, then at least one
            // courseware entry. Each failure shows a message and downloads nothing.
            if (HttpRequestHelp.isOnline())
            {
                if (SysInfo.ID != null && SysInfo.ID != "")
                {
                    int rowIndex = Convert.ToInt32(((ImageButton)sender).Tag.ToString());
                    string courseID = listViewCourse.Items[rowIndex].SubItems[CourseID.Index].Text;
                    // Finds the course by its ID string. A null result is handled by the check
                    // just below.
                    CoursesModel course = currentCourseList.Find(item => item.CourseID == courseID);

                    List<string[]> downloadOfflineUrl = new List<string[]>();
                    if (course == null || course.CourseWareList == null || course.CourseWareList.Count == 0)
                    {
                        CommHelp.ShowInfo("课程还没有上传课件！");
                        return;
                    }

                    LoadingHandler.Show(this, args =>
                    {
                        args.Caption = "正在下载，请稍后...";
                        args.Change();
                        try
                        {
                            if (course.CourseWareList != null)
                            {
                                foreach (CourseWareModel coursewareItem in course.CourseWareList)
                                {
                                    // Each queue entry is {url, courseID, subfolder, "false"}.
                                    // "false" makes DownloadFile save the file directly in the
                                    // course folder. For example, a Remote ending in b.pdf for
                                    // course 12 is saved as CoursesPath\12\b.pdf.
                                    string[] url = new string[] { coursewareItem.Remote, courseID, string.Empty, "false" };
                                    downloadOfflineUrl.Add(url);
                                }
                            }
                            // This runs after every entry has been attempted, because
                            // DownloadFile handles failures per file, and only when all arrived.
                            if (downloadOfflineUrl.Count > 0 && DownloadFile(downloadOfflineUrl))
                            {
                                SaveFileCourse(courseID);
                            }
                        }
                        catch (Exception ex)
                        {
                            SysLog.Log(SysInfo.ID, CommHelp.GetTime(), "DownloadOfflineFiles", ex);
                        }
                    });
                }
                else
                {
                    CommHelp.ShowInfo("请重新登录后下载！");
                }
            }
            else
            {
                CommHelp.ShowInfo("当前网络不通畅！");
            }
        }

        private void DeleteOfflineFiles(object sender, EventArgs e)
        {
            // Clears the downloaded flag in memory and records it through
            // CourseWaresBus.setNotDownLoad. ReloadCourse(false) redraws the row even if that step
            // throws. int.Parse fails on a non-numeric course ID, and the error is logged.
            if (CommHelp.ShowQuestion("确定删除吗？") == DialogResult.Yes)
            {
                try
                {
                    int rowIndex = Convert.ToInt32(((ImageButton)sender).Tag.ToString());
                    string courseID = listViewCourse.Items[rowIndex].SubItems[CourseID.Index].Text;

                    ExamListBus ebus = new ExamListBus(currentCourseList);
                    CoursesModel course = ebus.GetCourse(courseID);

                    course.CourseWareDownLoaded = false;
                    new CourseWaresBus().setNotDownLoad(int.Parse(courseID), course.ClassID);
                }
                catch (Exception ex)
                {
                    SysLog.Log(SysInfo.ID, CommHelp.GetTime(), "DeleteOfflineFiles", ex);
                }
                ReloadCourse(false);
            }
        }

        private void ButtonCoursePreview_Click(object sender, EventArgs e)
        {
            // Opens a modal preview of the course whose ID is in the clicked row. The button is
            // enabled only when the exercises are downloaded.
            ExamListBus bus = new ExamListBus(currentCourseList);
            int rowIndex = Convert.ToInt32(((ImageButton)sender).Tag.ToString());
            string currentCourseID = listViewCourse.Items[rowIndex].SubItems[CourseID.Index].Text;
            PreviewWindow previewForm = new PreviewWindow(bus.GetCourse(currentCourseID));
            previewForm.ShowDialog();
        }

        private void ButtonCourseStart_Click(object sender, EventArgs e)
        {
            // After confirmation, asks the server about the course. If the server version differs,
            // the class does not start and the teacher is asked to update. If the course is
            // already used for this class, the class does not start and the row is marked as
            // taught. If the server call throws, the error is logged and the class still starts,
            // so a server fault does not block teaching.
            if (CommHelp.ShowQuestion("确定开始课程吗？") == DialogResult.Yes)
            {
                ExamListBus bus = new ExamListBus(currentCourseList);

                int rowIndex = Convert.ToInt32(((ImageButton)sender).Tag.ToString());
                string currentCourseID = listViewCourse.Items[rowIndex].SubItems[CourseID.Index].Text;
                CoursesModel currentCourse = bus.GetCourse(currentCourseID);
                bool isEnableStartClass = true;

                try
                {
                    JArray json = ExamListBus.GetCourseInfoFromServer(currentCourseID);
                    if (json.Count > 0 &&
                        ExamListBus.hasChanged(currentCourse, json))
                    {
                        CommHelp.ShowInfo("服务器已更新当前课程，请先更新!");
                        return;
                    }
                    if (ExamListBus.isUsed(currentCourseID, currentCourse.ClassID))
                    {
                        CommHelp.ShowInfo("您已经上过这节课程了!");
                        isEnableStartClass = false;
                        ExamListBus.UpdateDidClass(currentCourseID, currentCourse.ClassID);
                        // Appending ",ClassID" makes the Split(',') checks in ReloadCourse find
                        // the class. For example, DidClasses "3" with ClassID "5" becomes "3,5",
                        // and "" becomes ",5". Either way the course sorts last and its buttons
                        // are disabled.
                        currentCourse.DidClasses += "," + currentCourse.ClassID;
                        // Passing true refreshes offline flags from storage before the list is
                        // redrawn.
                        ReloadCourse(true);
                    }
                }
                catch (Exception ex)
                {
                    isEnableStartClass = true;
                    SysLog.Log(SysInfo.ID, CommHelp.GetTime(), "ButtonCourseStart_Click", ex);
                }

                if (isEnableStartClass)
                {
                    //控制打开上课界面
                    TeachWindow teachForm = new TeachWindow(currentTeacherClass, currentCourse);
                    // Logs the training start with the course ID converted to an int. The owner
                    // form is hidden before the teaching window is shown with it as owner.
                    RequestBehaviorLog.TBeginTrainingLog(Convert.ToInt32(currentCourseID));
                    Owner.Hide();
                    teachForm.Show(Owner);
                    teachForm.BringToFront();
                }
            }
        }

        private void formatCustomButton(ImageButton customButton)
        {
            // The 35-pixel height matches ilCourse's 1×35 images. Those images are the list's
            // SmallImageList, which sets the row height the embedded buttons fit into.
            customButton.Width = 88;
            customButton.Height = 35;
            customButton.Font = new Font("微软雅黑", 10f, FontStyle.Regular, GraphicsUnit.Point, 134);
            customButton.ForeColor = Color.White;
            customButton.SizeMode = PictureBoxSizeMode.CenterImage;
        }

        private void EnabledControl(bool enabled)
        {
            // Acts only when enabled is false, disabling both paging buttons. Passing true leaves
            // them unchanged; only initPage turns them back on.
            if (!enabled)
            {
                picbox_next.Enabled = enabled;
                picbox_prev.Enabled = enabled;
            }
        }

        /// <summary>
        /// 加载页码
        /// </summary>
        private void ReloadCourse(bool refreshOffline)
        {
            try
            {
                if (refreshOffline)
                {
                    ClassExamBus bus = new ClassExamBus();
                    // Only the refreshOffline path refreshes the download flags. Click handlers pass
                    // false after changing the in-memory course themselves.
                    currentCourseList = bus.getOfflineCourses(currentCourseList);
                }

                // Sort order: courses not yet taught in this class first, since false sorts before
                // true. Then courses with downloaded exercises, then higher numeric course IDs
                // first. For example, A (id 7, not taught, not downloaded), B (id 3, not taught,
                // downloaded) and C (id 9, taught) come out as B, A, C. Paging slices this sorted
                // order.
                currentCourseList = currentCourseList
                            .OrderBy((d) => d.DidClasses.Split(',').Contains(d.ClassID))
                            .ThenByDescending(d => d.CourseOffline)
                            .ThenByDescending(d => Convert.ToInt32(d.CourseID))
                            .ToList();

                this.Invoke(new Action(() =>
                            {
                                // The label shows the total across all pages, not the rows on this
                                // page.
                                lblCourseCount.Text = string.Format("{0}个待授课程", currentCourseList.Count);
                                listViewCourse.Items.Clear();
                                listViewCourse.BeginUpdate();

                                //生成请求列表
                                for (int i = pageStart; i < pageEnd; i++)
                                {
                                    // pageEnd was set by initPage from an earlier count, so this
                                    // stops the loop if the list has since become shorter.
                                    if (i >= currentCourseList.Count)
                                        break;

                                    CoursesModel course = currentCourseList[i];
                                    // Subitems follow the column order: ID, title, exercise flag,
                                    // courseware state, then two empty cells. The embedded start
                                    // and preview buttons cover those empty cells.
                                    ListViewItem listViewItem = new ListViewItem(course.CourseID);
                                    listViewItem.SubItems.Add(course.CourseTitle);
                                    if (course.CourseOffline)
                                        listViewItem.SubItems.Add("True");
                                    else
                                        listViewItem.SubItems.Add("False");

                                    if (course.CourseWareDownLoaded)
                                        listViewItem.SubItems.Add(Enum_CourseWares_Stat.Downloaded.ToString());
                                    else
                                        listViewItem.SubItems.Add(Enum_CourseWares_Stat.NotDownLoad.ToString());

                                    listViewItem.SubItems.Add("");
                                    listViewItem.SubItems.Add("");

                                    // The item must be in Items before the buttons are bound,
                                    // because the helpers index Items[rowIndex]. With pageSize 10
                                    // on page 2, course 23 becomes row 3.
                                    listViewCourse.Items.Add(listViewItem);

                                    //设置按钮
                                    if (!string.IsNullOrEmpty(course.DidClasses) && course.DidClasses.Split(',').Contains(course.ClassID))
                                        listViewCourse_BindButton(i - pageStart, false);
                                    else
                                        listViewCourse_BindButton(i - pageStart);
                                }
                            }));
            }
            catch (Exception ex)
            {
                SysLog.Log(SysInfo.ID, CommHelp.GetTime(), "ReloadCourse", ex);
            }
            finally
            {
                // Runs even after a failure, closing the BeginUpdate above on the UI thread.
                this.Invoke(new Action(() => listViewCourse.EndUpdate()));
            }
        }

        /// <summary>
        /// 下载考试试题
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DownloadAlternatelyCourse(object sender, EventArgs e)
        {
            // Refuses to start while offline or without a login ID. The course ID is read from the
            // row on the UI thread, before the loading callback runs.
            if (!HttpRequestHelp.isOnline())
            {
                CommHelp.ShowInfo("当前网络不通畅！");
                return;
            }
            if (SysInfo.ID == null || SysInfo.ID == "")
            {
                CommHelp.ShowInfo("请重新登录后下载！");
                return;
            }

            int rowIndex = Convert.ToInt32(((ImageButton)sender).Tag.ToString());
            string courseID = listViewCourse.Items[rowIndex].SubItems[CourseID.Index].Text;

            List<string[]> downloadOfflineUrl = new List<string[]>();
            LoadingHandler.Show(this, args =>
            {
                args.Caption = "正在下载，请稍后...";
                args.Change();

                // Before downloading, the server's course data replaces local data if it has
                // changed, so Exercise_Ids is current. If that check fails, it is logged and the
                // download continues with the local data.
                CoursesModel course = currentCourseList.Find(item => item.CourseID == courseID);

                #region 更新当前资料
                try
                {
                    JArray json = ExamListBus.GetCourseInfoFromServer(courseID);
                    if (json.Count > 0 && ExamListBus.hasChanged(course, json))
                    {
                        UpdateLocallyExamData(course, json);
                    }
                }
                catch (Exception ex)
                {
                    SysLog.Log(SysInfo.ID, CommHelp.GetTime(), "DownloadOfflineCourse_Get_updateRequest", ex);
                }
                #endregion

                // Exercises are stored under CoursesPath\courseID\exerciseId. DownloadFile creates
                // only the course folder, so each exercise subfolder is created here before its
                // images are queued.
                string tempPath = string.Format("{0}\\{1}", SysInfo.CoursesPath, courseID);
                if (!Directory.Exists(tempPath))
                {
                    Directory.CreateDirectory(tempPath);
                }
                DirectoryInfo directoryInfo = new DirectoryInfo(tempPath);
                try
                {
                    foreach (string item in course.Exercise_Ids.Split(','))
                    {
                        // Skips the empty pieces that a leading, trailing or doubled comma
                        // produces. For example, "4,,9," yields exercises 4 and 9.
                        if (item != string.Empty)
                        {
                            tempPath = string.Format("{0}\\{1}", SysInfo.CoursesPath, courseID) + "\\" + item;
                            if (!Directory.Exists(tempPath))
                            {
                                Directory.CreateDirectory(tempPath);
                            }

                            //开始下载
                            JObject json = JObject.Parse(GetExerciseFromServer(item));
                            // Only stat "0" is stored. Any other stat ends the download, logged
                            // below, and the course is not marked.
                            if (json["stat"].ToString() == "0")
                            {
                                // Backslashes are stripped from the topic HTML before image URLs
                                // are taken from it. Images in the main topic and in each
                                // sub-question are queued under this exercise's folder.
                                string[] images = CommHelp.GetHtmlImageUrlList(json["data"][0]["topic"].ToString().Replace("\\", ""));
                                downloadOfflineUrl = DownImage(courseID, item, images, downloadOfflineUrl);

                                if (json["data"][0]["subQuestions"].ToString() != "" && json["data"][0]["subQuestions"].Count() > 0)
                                {
                                    foreach (var q in json["data"][0]["subQuestions"])
                                    {
                                        string[] subImgs = CommHelp.GetHtmlImageUrlList(q["topic"].ToString().Replace("\\", ""));
                                        downloadOfflineUrl = DownImage(courseID, item, subImgs, downloadOfflineUrl);
                                    }
                                }

                                // Stores the exercise JSON locally, keyed by numeric course and
                                // class IDs.
                                new ExerciseBus().Add(json, Convert.ToInt32(courseID), Convert.ToInt32(course.ClassID));
                            }
                            else
                            {
                                throw new Exception("exercise " + item + ": " + json["msg"]);
                            }
                        }
                    }

                    if (downloadOfflineUrl.Count > 0)
                    {
                        // The bool result is not checked here. SaveCourse runs once every exercise
                        // is stored, even if some image downloads failed.
                        DownloadFile(downloadOfflineUrl);
                    }

                    SaveCourse(courseID);
                }
                catch (System.Exception ex)
                {
                    // Any failure, including a non-"0" stat, skips SaveCourse, so the course stays
                    // marked as not downloaded.
                    SysLog.Log(SysInfo.ID, CommHelp.GetTime(), "DownloadOfflineCourse_Get", ex);
                }

            });
        }
        private List<string[]> DownImage(string courseID, string exerciseId, string[] imgs, List<string[]> downloadOfflineUrl)
        {
            // Appends one entry per image URL to the list it receives and returns that same list,
            // which the caller stores again. An empty imgs array leaves the list unchanged.
            foreach (string img in imgs)
            {
                // "true" makes DownloadFile save the image under the exercise subfolder named by
                // exerciseId.
                string[] url = new string[] { img, courseID, exerciseId, "true" };
                downloadOfflineUrl.Add(url);
            }
            return downloadOfflineUrl;
        }

        /// <summary>
        /// 从服务器获取考试所有信息包括题目
        /// </summary>
        /// <param name="exerciseId">习题ID</param>
        private static string GetExerciseFromServer(string exerciseId)
        {
            //构建查询字符串
            List<ParameterObj> lstParam = new List<ParameterObj>();

            // Posts a single exerciseId parameter to the ListQuestions endpoint. The raw response
            // text is returned, and the caller parses it and checks its stat field.
            lstParam.Add(new ParameterObj() { Key = "exerciseId", Value = exerciseId });

            HttpRequestHelp httpRequestHelp = new HttpRequestHelp(lstParam);

            return httpRequestHelp.RequestWithBytesPostData(APIUrl.ListQuestions);
        }

        /// <summary>
        /// 使用服务器更新本地考试数据
        /// </summary>
        /// <param name="localCourse">本地课程</param>
        /// <param name="courseList">服务器课程信息</param>
        private static void UpdateLocallyExamData(CoursesModel localCourse, JArray courseList)
        {
            // Builds one ExamListModel per server entry, saves them all through
            // CreateExamListData, and also updates localCourse in place. When there are several
            // entries, the last one decides localCourse's update time, exercise IDs and
            // courseware.
            IList<ExamListModel> courses = new List<ExamListModel>();
            foreach (JToken item in courseList)
            {
                #region courseClasses
                string classList = item["classlist"].ToString();
                string classIDs = "";
                // Each classlist entry contributes the text before its first '|'. For example,
                // "5|x,8|y" gives ",5,8", which Substring(1) turns into "5,8".
                foreach (string classEntry in classList.Split(','))
                {
                    classIDs = classIDs + "," + classEntry.Split('|')[0];
                }
                #endregion

                #region CourseWareList

                JArray coursewares = (JArray)item["coursewares"];

                IList<CourseWareModel> courseWareList = new List<CourseWareModel>();
                // This first pass tags each courseware with the entry's own classid.
                foreach (var data in coursewares)
                {
                    CourseWareModel courseWare = new CourseWareModel(data["id"].ToString(), data["task_id"].ToString(), item["classid"].ToString(), data["title"].ToString(), data["path"].ToString(), data["remote"].ToString(), data["stat"].ToString(), data["created"].ToString(), data["updated"].ToString());
                    courseWareList.Add(courseWare);
                }

                ExamListModel examModel = new ExamListModel();

                examModel.classid = classIDs.Substring(1);

                // The second pass adds a further copy of every courseware for each class ID. Two
                // coursewares and two classes give 2 + 4 = 6 entries.
                foreach (string classID in examModel.classid.Split(','))
                {

                    foreach (var data in coursewares)
                    {
                        CourseWareModel courseWare = new CourseWareModel(data["id"].ToString(), data["task_id"].ToString(), classID, data["title"].ToString(), data["path"].ToString(), data["remote"].ToString(), data["stat"].ToString(), data["created"].ToString(), data["updated"].ToString());
                        courseWareList.Add(courseWare);
                    }
                }

                #endregion

                examModel.etype = item["examType"].ToString();
                examModel.exercise_ids = item["exerciseIds"].ToString();

                examModel.id = Convert.ToInt32(item["id"]);
                examModel.title = item["title"].ToString();
                examModel.exercise_status = 0;
                examModel.coursewares = courseWareList;
                // A missing didClasses or updated field is stored as an empty string instead of
                // failing.
                examModel.didClasses = item["didClasses"] == null ? "" : item["didClasses"].ToString();
                examModel.updateTime = item["updated"] == null ? "" : item["updated"].ToString();
                examModel.teacherid = localCourse.teacherid;
                courses.Add(examModel);

                localCourse.updateTime = examModel.updateTime;
                localCourse.Exercise_Ids = examModel.exercise_ids;
                // ToList hands localCourse its own list copy of the courseware built above.
                localCourse.CourseWareList = courseWareList.ToList();

            }
            ClassExamBus.CreateExamListData(courses);
        }

        /// <summary>
        /// 删除已下载的考试试题和考试配置文件信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeleteCourse(object sender, EventArgs e)
        {
            // After confirmation, deletes the course's stored exercises and exercise history.
            // CourseOffline is cleared only if both deletions succeed; otherwise the error is
            // logged. The list is redrawn either way.
            if (CommHelp.ShowQuestion("确定删除吗？") == DialogResult.Yes)
            {
                int rowIndex = Convert.ToInt32(((ImageButton)sender).Tag.ToString());
                string courseID = listViewCourse.Items[rowIndex].SubItems[CourseID.Index].Text;

                //修改当前的配置文件
                ExamListBus ebus = new ExamListBus(currentCourseList);
                CoursesModel course = ebus.GetCourse(courseID);
                try
                {
                    new ExerciseBus().Delete(course.ClassID, courseID);
                    ExerciseHistoryBus.DeleteExerciseHistory(courseID, course.ClassID);
                    course.CourseOffline = false;
                }
                catch (Exception ex)
                {
                    SysLog.Log(SysInfo.ID, CommHelp.GetTime(), "DeleteCourse", ex);
                }

                ReloadCourse(false);
            }
        }

        /// <summary>
        /// 后台下载课件和图片
        /// </summary>
        /// <param name="downloadUrl">下载路径</param>
        private bool DownloadFile(List<string[]> downloadUrl)
        {
            // Each entry is {url, courseID, subfolder, useSubfolder}. The local file name is the
            // last path segment of the URL. A failed file sets the result to false, shows and logs
            // the error, and moves on to the next. The result is true only if every entry
            // downloaded, including when the list is empty.
            bool downloaded = true;
            try
            {
                foreach (string[] item in downloadUrl)
                {
                    string courseID = item[1];
                    string courseDir = Path.Combine(SysInfo.CoursesPath, courseID);
                    // Building the Uri is outside the per-file try. An invalid URL therefore jumps
                    // to the outer catch and ends the loop, leaving later entries undownloaded.
                    Uri uri = new Uri(item[0]);
                    string fileName = string.Empty;
                    try
                    {

                        if (bool.Parse(item[3]))
                        {
                            fileName = Path.Combine(courseDir, item[2], Path.GetFileName(item[0]));
                        }
                        else
                        {
                            fileName = Path.Combine(courseDir, Path.GetFileName(item[0]));
                        }

                        // Only the course folder is created here. A subfolder such as an exercise
                        // ID must already exist, which DownloadAlternatelyCourse ensures.
                        if (!Directory.Exists(courseDir))
                        {
                            Directory.CreateDirectory(courseDir);
                        }

                        using (Comm.WebClientEx wc = new Comm.WebClientEx())
                        {
                            wc.DownloadFile(uri, fileName);
                        }
                    }
                    catch (Exception ex)
                    {
                        downloaded = false;
                        CommHelp.ShowError(ex.Message);
                        SysLog.Log(SysInfo.ID, CommHelp.GetTime(), "DownloadFile", ex);
                    }
                }
            }
            catch (Exception e)
            {
                downloaded = false;
                SysLog.Log(SysInfo.ID, CommHelp.GetTime(), "DownloadFile", e);
            }
            return downloaded;
        }

        private void Wc_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
        }

        /// <summary>
        /// 设置当前课程是否下载成功
        /// </summary>
        /// <param name="courseID">课程id</param>
        private void SaveCourse(string courseID)
        {
            // Sets CourseOffline on the in-memory course only, then redraws. The exercises were
            // already stored by ExerciseBus.Add before this runs.
            try
            {
                ExamListBus ebus = new ExamListBus(currentCourseList);
                ebus.GetCourse(courseID).CourseOffline = true;
                ReloadCourse(false);
            }
            catch (Exception ex)
            {
                SysLog.Log(SysInfo.ID, CommHelp.GetTime(), "SaveCourse", ex);
            }
        }

        /// <summary>
        /// 设置当前课程是否下载成功
        /// </summary>
        /// <param name="courseID">课程id</param>
        private void SaveFileCourse(string courseID)
        {
            // Unlike SaveCourse, this also records the downloaded state through
            // CourseWaresBus.setDownloaded. Errors are logged under the same "SaveCourse" label.
            try
            {
                //修改当前的配置文件
                ExamListBus ebus = new ExamListBus(currentCourseList);
                CoursesModel course = ebus.GetCourse(courseID);

                course.CourseWareDownLoaded = true;

                //更新本地是否下载
                new CourseWaresBus().setDownloaded(int.Parse(course.CourseID), course.ClassID);
                ReloadCourse(false);
            }
            catch (Exception ex)
            {
                SysLog.Log(SysInfo.ID, CommHelp.GetTime(), "SaveCourse", ex);
            }
        }

        #region 分页按纽单击方法

        /// <summary>
        /// 初始化分页包括第一页和最后一页
        /// </summary>
        private void initPage()
        {
            // For example, with pageSize 10 and 25 courses: page 0 shows rows 0–10 with next
            // enabled, and page 2 starts at 20 and, since 25 is not above 30, ends at 25 with next
            // disabled. Previous is enabled on every page but the first.
            pageStart = page * pageSize;
            if (currentCourseList.Count > ((page + 1) * pageSize))
            {
                pageEnd = ((page + 1) * pageSize);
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
            // Never goes below page 0. The redraw reuses the current list without refreshing flags
            // from storage.
            if (page > 0)
            {
                this.page--;
            }
            initPage();
            ReloadCourse(false);
        }

        private void picbox_next_Click(object sender, EventArgs e)
        {
            // Page count is the ceiling of Count / pageSize. For example, 25 / 10 is 2 with
            // remainder 5, giving 3 pages, so page only advances while it is below 2. With no
            // courses the count is 0 and page stays unchanged.
            int count = currentCourseList.Count / pageSize;
            if (currentCourseList.Count % pageSize > 0)
            {
                count++;
            }
            if (page < count - 1)
            {
                this.page++;
            }
            initPage();
            ReloadCourse(false);
        }
        #endregion
    }
}
