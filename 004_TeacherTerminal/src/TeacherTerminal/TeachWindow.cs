/*
 * Runs one class session for a teacher: the form shows the class's students who have a bound
 * device and the downloaded courseware files for the course, and lets the teacher play or open
 * them. The constructor keeps only courseware belonging to the course's class, and Load then
 * builds the exam model, loads the students and fills both lists in that order. Exercise,
 * device-binding and PowerPoint windows are opened from here and registered in the home form's
 * window dictionary. Closing asks for confirmation and may upload pending answer results before
 * the owner form is shown again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using TeacherTerminal.Media;
using Model;
using Business;
using Comm;
namespace TeacherTerminal
{
    public partial class TeachWindow : TeacherTerminal.Comm.BaseForm
    {
        Dictionary<int, string> dictKeyStudent = new Dictionary<int, string>();
        Dictionary<string, string> added_hisM = new Dictionary<string, string>();
        /// <summary>
        /// Set only by a single click on an existing file and read by the full-screen button; while
        /// empty, File.Exists fails and that button reports that no file is selected.
        /// </summary>
        private string selectedFileUrl = string.Empty;
        /// <summary>
        /// Items with an empty ClassId are dropped before the ClassId match, and the filtering runs
        /// before InitializeComponent, so courseWareList is ready when Load fills the list.
        /// </summary>
        public TeachWindow(ClassListModel teacherClass, CoursesModel course)
        {
            currentTeacherClass = teacherClass;
            currentCourse = course;
            courseWareList = currentCourse.CourseWareList.Where(x => { return !string.IsNullOrEmpty(x.ClassId); })
                .Where(x => { return x.ClassId == currentCourse.ClassID; })
                .ToList();
            InitializeComponent();
        }

        ClassListModel currentTeacherClass;
        CoursesModel currentCourse;
        List<CourseWareModel> courseWareList;
        ExamModel exam;
        /// <summary>
        /// Holds the class roster from StudentsBus; only entries with a non-empty hid are shown.
        /// </summary>
        List<StudentModel> bindedStudents;

        /// <summary>
        /// Stays null unless the downloaded courseware includes at least one .mp3 file; every
        /// caller checks for null and falls back to the shell.
        /// </summary>
        MediaPlayerControl mediaPlayerControl;
        private void TeachWindow_Load(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Maximized;

            exam = ClassExamBus.CreateUploadExamModel(currentCourse.CourseID, currentCourse.ClassID);
            // ClassID is parsed as an int here, so a non-numeric class ID throws out of Load.
            bindedStudents = StudentsBus.getStudentsOfClass(int.Parse(currentTeacherClass.ClassID));

            DispStudent();
            // DispCourseWare must run after the lists exist and before the call below, because it
            // also decides whether the audio player is added.
            DispCourseWare();

            // Called directly with null arguments to set the full-screen button's starting state,
            // which is disabled because nothing is selected yet.
            listViewCourseWare_SelectedIndexChanged(null, null);
        }
        //开始练习
        private void buttonExercises_Click(object sender, EventArgs e)
        {
            // Stops any playing audio before the form hides behind the exercise window.
            MediaPlayerClose();



            if (currentCourse != null)
            {
                try
                {
                    exam.starttime = CommHelp.GetTime();
                    ExerciseWindow ew = new ExerciseWindow(currentTeacherClass, currentCourse, exam);
                    //所有的窗体保存到mainformobject
                    HomeForm.MainFormObject.TorteNixForms.Add(ew.IDNUM(), ew);
                    ew.Show(this);
                    ew.BringToFront();
                    // The exercise window is shown with this form as owner before this form hides,
                    // so the teacher sees it instead of this form.
                    this.Hide();
                }
                catch (Exception ex)
                {
                    SysLog.Log(SysInfo.ID, CommHelp.GetTime(), "buttonExercises_Click", ex);
                }
            }
            else
            {
                CommHelp.ShowInfo("课程不存在");
            }
        }
        private void DispStudent()
        {
            // The sorter and sort-column text are cleared first so rows come back in roster order
            // and no old sort arrow remains.
            listViewStudent.ListViewItemSorter = null;
            listViewStudent.ClearSortColumnText();
            this.listViewStudent.Items.Clear();
            this.listViewStudent.BeginUpdate();
            foreach (StudentModel item in bindedStudents)
            {
                ListViewItem lvI = new ListViewItem(item.StudentID.ToString());
                // Students without a hid are skipped, so the list only ever shows bound students
                // and their status text is always the bound text.
                if (!string.IsNullOrEmpty(item.hid))
                {
                    lvI.SubItems.Add(item.StudentName);
                    lvI.SubItems.Add("已绑定");
                    listViewStudent.Items.Add(lvI);
                    // lvI.Index is only valid after the Add above, which is why the image is
                    // attached after adding the row.
                    listViewStudent_BindLoginImage(lvI.Index);
                }
            }
            this.listViewStudent.EndUpdate();
        }
        private void listViewStudent_BindLoginImage(int idx)
        {
            try
            {
                // Column 2 is the status column; any control already embedded in that cell is
                // removed first so that refreshing the list does not stack a second picture over
                // it.
                Control ctrl = listViewStudent.GetEmbeddedControl(2, idx);
                if (ctrl != null)
                {
                    listViewStudent.RemoveEmbeddedControl(ctrl);
                }
                PictureBox pbImage = new PictureBox();
                // The picture follows the status sub-item's text, so the text and the icon stay in
                // agreement.
                if (listViewStudent.Items[idx].SubItems[StudentLogin.Index].Text == "已绑定")
                {
                    pbImage.Image = TeacherTerminal.Properties.Resources.binded;
                }
                else
                {
                    pbImage.Image = TeacherTerminal.Properties.Resources.Unbinded;
                }
                pbImage.SizeMode = PictureBoxSizeMode.CenterImage;
                listViewStudent.AddEmbeddedControl(pbImage, 2, idx);
            }
            catch (Exception ex)
            {
                SysLog.Log(SysInfo.ID, CommHelp.GetTime(), "listViewStudent_BindLoginImage", ex);
            }
        }
        //绑定设备
        private void btn_device_Click(object sender, EventArgs e)
        {
            MediaPlayerClose();

            DeviceBindWindow dbw = new DeviceBindWindow(currentTeacherClass.ClassID);
            HomeForm.MainFormObject.TorteNixForms.Add(dbw.IDNUM(), dbw);

            // Shown modally, so the student list is refreshed only after the binding window
            // closes.
            dbw.ShowDialog();
            // Any result other than Cancel reloads the roster from storage and tells the owner
            // form, when it is set, that binding succeeded.
            if (dbw.DialogResult != DialogResult.Cancel)
            {
                //刷新已绑定学生
                bindedStudents = StudentsBus.getStudentsOfClass(int.Parse(currentTeacherClass.ClassID));

                DispStudent();

                HomeForm f = (HomeForm)Owner;
                if (f != null) f.BindStudentSuccess();
            }
        }
        private void DispCourseWare()
        {
            try
            {
                // Nothing is listed until the course's files are downloaded, since icons and paths
                // come from the local course folder.
                if (currentCourse.CourseWareDownLoaded)
                {
                    // Files live in a folder named after the course ID under SysInfo.CoursesPath,
                    // and each file keeps the name at the end of its remote URL.
                    string courseWarePath = SysInfo.CoursesPath + "\\" + currentCourse.CourseID;

                    imageListCourseWare.Images.Clear();
                    foreach (CourseWareModel cwi in courseWareList)
                    {
                        string ext = Path.GetExtension(cwi.Remote).ToLower();
                        // Icons are keyed by lower-case extension, so "a.PPT" and "b.ppt" share
                        // one ".ppt" icon taken from the first such file; if that file is missing
                        // the extraction throws and the catch below ends the whole method.
                        if (!imageListCourseWare.Images.ContainsKey(ext))
                        {
                            imageListCourseWare.Images.Add(ext, Icon.ExtractAssociatedIcon(courseWarePath + "\\" + Path.GetFileName(cwi.Remote)));
                        }
                    }
                    listViewCourseWare.Items.Clear();
                    listViewCourseWare.BeginUpdate();
                    foreach (CourseWareModel cwi in courseWareList)
                    {
                        ListViewItem lvi = new ListViewItem();
                        lvi.ImageKey = Path.GetExtension(cwi.Remote).ToLower();
                        lvi.Text = cwi.Title;
                        // The local path is stored as the second sub-item, in the CourseWareUrl
                        // column, which click, double-click and LoadMediaPlayer read back by that
                        // column's index.
                        lvi.SubItems.Add(courseWarePath + "\\" + Path.GetFileName((cwi.Remote)));
                        listViewCourseWare.Items.Add(lvi);
                    }
                    listViewCourseWare.EndUpdate();
                    // Runs after the items are added because it scans them for .mp3 files.
                    LoadMediaPlayer();
                }
            }
            catch (Exception ex)
            {
                SysLog.Log(SysInfo.ID, CommHelp.GetTime(), "DispCourseWare", ex);
            }
        }
        private void listViewCourseWare_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // With no focused item this throws a NullReferenceException that the outer catch
                // only logs.
                string path = listViewCourseWare.FocusedItem.SubItems[CourseWareUrl.Index].Text;
                if (File.Exists(path))
                {
                    try
                    {
                        string ext = Path.GetExtension(path).ToLower();

                        // .mp3 plays in the embedded player when there is one, .ppt and .pptx open
                        // in the slide window, and every other type is handed to the shell's
                        // associated program.
                        if (ext == ".mp3")
                        {
                            if (mediaPlayerControl != null)
                            {
                                mediaPlayerControl.Play(path);
                            }
                            else
                            {
                                System.Diagnostics.Process.Start(path);
                            }
                        }
                        else if (ext == ".ppt" || ext == ".pptx")
                        {
                            PlayPPTWindow pptw = new PlayPPTWindow(path);
                            HomeForm.MainFormObject.TorteNixForms.Add(pptw.IDNUM(), pptw);
                            pptw.Show();
                        }
                        else
                        {
                            System.Diagnostics.Process.Start(path);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Reached when the shell or a window fails to open the file, which the
                        // message treats as no program being installed for that file type.
                        CommHelp.ShowInfo("没有安装相应的打开程序");
                        SysLog.Log(SysInfo.ID, CommHelp.GetTime(), "listViewCourseWare_DoubleClick", ex);
                    }
                }
                else
                {
                    CommHelp.ShowInfo("没有找到离线的文件");
                }
            }
            catch (Exception ex)
            {
                SysLog.Log(SysInfo.ID, CommHelp.GetTime(), "listViewCourseWare_DoubleClick", ex);
            }
        }
 
        private void listViewCourseWare_Click(object sender, EventArgs e)
        {
            try
            {
                string path = listViewCourseWare.FocusedItem.SubItems[CourseWareUrl.Index].Text;
                if (File.Exists(path))
                {
                    // A missing file leaves the previous selection in place and only shows a
                    // message.
                    selectedFileUrl = path;
                }
                else
                {
                    CommHelp.ShowInfo("没有找到离线的文件");
                }
            }
            catch (Exception ex)
            {
                SysLog.Log(SysInfo.ID, CommHelp.GetTime(), "listViewCourseWare_Click", ex);
            }
        }
        private void buttonFullScreen_Click(object sender, EventArgs e)
        {
            // Uses the path stored by the last click, not the current selection, so it can differ
            // from the highlighted item.
            if (File.Exists(selectedFileUrl))
            {
                try
                {
                    if (Path.GetExtension(selectedFileUrl).ToLower() == ".mp3")
                    {
                        if (mediaPlayerControl != null)
                        {
                            mediaPlayerControl.Play(selectedFileUrl);
                        }
                        else
                        {
                            System.Diagnostics.Process.Start(selectedFileUrl);
                        }
                    }
                    else
                    {
                        System.Diagnostics.Process.Start(selectedFileUrl);
                    }
                }
                catch (Exception ex)
                {
                    CommHelp.ShowInfo("没有安装相应的打开程序");
                    SysLog.Log(SysInfo.ID, CommHelp.GetTime(), "buttonFullScreen_Click", ex);
                }
            }
            else
            {
                CommHelp.ShowInfo("没有选择文件");
            }
            // Focus returns to the list so keyboard selection keeps working after a player or
            // message box takes it.
            listViewCourseWare.Focus();
        }
        #region skin方法

        private void listViewCourseWare_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listViewCourseWare.SelectedItems.Count == 0)
            {
                buttonFullScreen.Enabled = false;
            }
            else
            {
                buttonFullScreen.Enabled = true;
            }
        }
        #endregion

        //结束课程
        private void TeachWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Answering anything but Yes sets e.Cancel, so the form stays open and nothing is
            // logged or uploaded.
            if (CommHelp.ShowQuestion("确定结束课程吗？") == DialogResult.Yes)
            {
                //写入课程退出日志
                RequestBehaviorLog.TEndTrainingLog(Convert.ToInt32(currentCourse.CourseID));

                //检查是否有未上传的答题记录
                bool hasUnUploadResult = ExerciseHistoryBus.hasUnUploadResult(currentCourse.ClassID, currentCourse.CourseID);

                try
                {
                    // Upload is tried only when there are pending results and the network is
                    // reachable; the owner's offline update runs only when SubmitExerciseResult
                    // returns true.
                    if (hasUnUploadResult && HttpRequestHelp.isOnline())
                    {
                        if (SubmitExerciseResult())
                        {
                            ((HomeForm)Owner).cbUpdateOffline_Click(null, null);
                        }
                    }
                }
                catch (Exception ex)
                {
                    SysLog.Log(SysInfo.ID, CommHelp.GetTime(), "cbClose_Click", ex);
                }
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Returns true whenever the teacher agreed to upload, even if the server rejected it or an
        /// exception was caught, and false only when the teacher declined.
        /// </summary>
        private bool SubmitExerciseResult()
        {
            try
            {
                if (CommHelp.ShowQuestion("是否需要上传答题结果？") == System.Windows.Forms.DialogResult.Yes)
                {
                    List<ParameterObj> parmsObjList = new List<ParameterObj>();
                    // A fresh model is built from the stored exam's IDs, so it includes answers
                    // recorded during this session.
                    ExamModel exam = ClassExamBus.CreateUploadExamModel(this.exam.examid, this.exam.class_id);
                    // The serialized exam is URL-encoded and sent as the single "json" form field.
                    parmsObjList.Add(new ParameterObj { Key = "json", Value = CommHelp.UrlEncode(Newtonsoft.Json.JsonConvert.SerializeObject(exam)) });
                    string strResult = (new HttpRequestHelp(parmsObjList)).RequestWithBytesPostData(APIUrl.UploadCAnswer);
                    // A "stat" value of "0" means the server accepted the upload; a reply that is
                    // not JSON or lacks "stat" throws and ends in the catch below.
                    if (Newtonsoft.Json.Linq.JObject.Parse(strResult)["stat"].ToString() == "0")
                    {
                        // Local records are marked uploaded only when updateAllExerciseHistory
                        // succeeds; if it fails, no message is shown.
                        if (ClassExamBus.updateAllExerciseHistory(exam.examid, exam.class_id))
                        {
                            ExerciseHistoryBus.UpdateExerciseHistorysUploaded(exam.examid, exam.class_id);
                            ExamListBus.UpdateDidClass(exam.examid, exam.class_id);
                            CommHelp.ShowInfo("成功上传课程答题结果信息");
                        }
                    }
                    else
                    {
                        SysLog.Log("SubmitExerciseResult RESPONSE:" + strResult);
                        CommHelp.ShowInfo("课程答题结果信息上传失败");
                    }
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                CommHelp.ShowError("没有成功上传，请检查网络连接");
                SysLog.Log(SysInfo.ID, CommHelp.GetTime(), "SubmitExerciseResult", ex);
                return true;
            }
        }

        private void TeachWindow_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Brings the owner form back once this form has closed.
            Form home = this.Owner;
            home.Show();
            home.BringToFront();
            home.Refresh();
        }

        /// <summary>
        /// 加载音频播放控件
        /// </summary>
        public void LoadMediaPlayer()
        {
            bool haveMp3 = false;
            foreach (ListViewItem item in listViewCourseWare.Items)
            {
                if (Path.GetExtension(item.SubItems[CourseWareUrl.Index].Text).ToLower() == ".mp3")
                {
                    haveMp3 = true;
                    break;
                }
            }

            // When any .mp3 is present, a 100-pixel player is placed at the top of the right panel
            // and the list is moved below it; for example, a 540-pixel panel leaves the list 440
            // pixels high at y = 100.
            if (haveMp3)
            {
                int mediaPlayerHeight = 100;

                mediaPlayerControl = new MediaPlayerControl();
                mediaPlayerControl.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
                mediaPlayerControl.Location = new Point(0, 0);
                mediaPlayerControl.CloseButton = false;
                // The 8 pixels taken from the panel width leave room beside the player.
                mediaPlayerControl.Width = skinSplitContainer1.Panel2.Width - 8;
                mediaPlayerControl.Height = mediaPlayerHeight;

                listViewCourseWare.Height = skinSplitContainer1.Panel2.Height - mediaPlayerHeight;
                listViewCourseWare.Location = new Point(0, mediaPlayerHeight);

                skinSplitContainer1.Panel2.Controls.Add(mediaPlayerControl);
            }
            else
            {
                listViewCourseWare.Height = skinSplitContainer1.Panel2.Height;
                listViewCourseWare.Location = new Point(0, 0);
            }
        }

        /// <summary>
        /// Safe to call when no player was created; the buttons that leave this view call it so
        /// audio stops first.
        /// </summary>
        public void MediaPlayerClose()
        {
            if (mediaPlayerControl != null)
            {
                mediaPlayerControl.CloseMedia();
            }
        }
    }
}
