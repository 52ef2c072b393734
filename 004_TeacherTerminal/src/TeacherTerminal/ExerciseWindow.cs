/*
 * Runs an in-class exercise session. On Shown the form waits until the base-station connection
 * check finishes, closes if the station is not connected, and otherwise loads the course's
 * exercises and steps through them. Each question is rendered as HTML into an embedded IE browser
 * in split_browser.Panel1. Keypad answers arrive through the KeyStatus event (hooked by
 * CreateVote) and are written to the student list, to the exam's in-memory results, to the history
 * store and to the answer panel. A two-second timer after every question switch gates that handler
 * through isDetailSDKConnCho. Stopping a question fills in the final answers and appends
 * statistics, while chair-control requests map keypad codes to zoom, scroll, navigation and
 * collapse.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Model;
using Model.Enum;
using Business;
using Comm;
using System.Text.RegularExpressions;
using System.IO;
using TeacherTerminal.Comm;
using System.Linq;
using TeacherTerminal.Comm.Report;
using SHDocVw;
using mshtml;

namespace TeacherTerminal
{
    public partial class ExerciseWindow : BaseForm, ITorteNix
    {
        /// <summary>
        /// Class whose students are loaded in the constructor; its ClassID must parse as an int
        /// there.
        /// </summary>
        ClassListModel currentTeacherClass;

        /// <summary>
        /// Holds one result collection per exercise in exam.data, looked up by the exercise id as a
        /// string through GetExerciseResults.
        /// </summary>
        ExamModel exam;

         CoursesModel currentCourse;
        /// <summary>
        /// Filled by LoadExercises; questionIndexInList indexes into it and wraps around at both
        /// ends.
        /// </summary>
        private List<ExerciseListModel> exerciseList;
        /// <summary>
        /// The exercise on screen. Most handlers read it, so it stays null until SelectExercise or
        /// btnSelect_Click assigns it.
        /// </summary>
        private ExerciseListModel currentExercise;

        /// <summary>
        /// Hosted in split_browser.Panel1; BindChromeBrowser creates a new instance if this one has
        /// been disposed.
        /// </summary>
        WebBrowserEx webBrowser = new WebBrowserEx();//IE控件

        string webStyle = "font-family: 'Microsoft YaHei','Microsoft YaHei UI','Source Sans Pro','Helvetica Neue',Raleway,Arial,sans-serif;font-size: 16px;";

        /// <summary>
        /// Starts at 1.0, gains 0.5 once when the first page finishes loading (so 1.5), then moves
        /// in 0.1 steps; it is sent to the browser as a percent, e.g. 1.5 → 150.
        /// </summary>
        double zoomFactor = 1.0;//显示结果缩放比例

        /// <summary>
        /// Current page scroll offsets used by WBScroll; SelectExercise resets both to 0 for every
        /// question.
        /// </summary>
        private int scroll_y = 0;
        private int scroll_x = 0;

        /// <summary>
        /// Every student of the class; only those with a non-empty hid appear in the list and can
        /// be matched to keypad answers.
        /// </summary>
        private List<StudentModel> bindedStudents;
        private int plARHeight = 0;
        private int maxHeight = 0;
        /// <summary>
        /// One-shot 2000 ms timer restarted on each question switch; its tick turns on answer
        /// handling.
        /// </summary>
        private Timer tempTimer;

        double zoomScale = 0.5;//缩放比例
        private Timer zoomTimer;

        /// <summary>
        /// Sort direction for the next column click: 0 sorts descending, 1 ascending, and each
        /// click flips it.
        /// </summary>
        private int orderby = 0;

        /// <summary>
        /// Passed to arContainer.AddAR so answers that arrive after the question is stopped are
        /// added in result mode.
        /// </summary>
        private bool isShowResult = false;

        /// <summary>
        /// Gate for SDKConnCho_KeyStatus: false from a question switch until tempTimer ticks, so
        /// key events in that window are dropped.
        /// </summary>
        private bool isDetailSDKConnCho = false;

        /// <summary>
        /// Number of students added to the list; it is the denominator of the answered count shown
        /// in lblTJ.
        /// </summary>
        private int bindedStudentCount = 0;

        /// <summary>
        /// Non-null only while the quiz report is shown in split_browser.Panel1.
        /// </summary>
        QuizReportControl report;

        /// <summary>
        /// Scroll step in pixels, recomputed by WBScroll as one tenth of the page body's extent.
        /// </summary>
        private int scroll_xy = 200;


        /// <summary>
        /// Starts at -1 so the first SelectExercise(true) lands on index 0.
        /// </summary>
        private int questionIndexInList = -1;

        #region Constructor
        /// <summary>
        /// ClassID must be numeric for the student lookup. RePLSize runs here on the designer size
        /// and again in Shown on the real size.
        /// </summary>
        public ExerciseWindow(ClassListModel teacherClass, CoursesModel course, ExamModel exam)
        {
            InitializeComponent();

            currentTeacherClass = teacherClass;
            this.exam = exam;
            this.currentCourse = course;
            bindedStudents = StudentsBus.getStudentsOfClass(int.Parse(currentTeacherClass.ClassID));
            RePLSize();
            // Keeps the answer panel aligned with the right-hand area whenever the student list
            // panel is resized or collapsed.
            this.skinSplitContainer_content.Panel1.SizeChanged += new EventHandler(skinSplitContainer1_Panel1_SizeChanged);
        }
        #endregion

        #region load and close events
        /// <summary>
        /// Loads the course's exercises and decides where to start. If any exercise has
        /// up_status_time set, the teacher is asked whether to continue.
        /// </summary>
        private void LoadExercises(object sender, EventArgs e)
        {
            ExerciseBus bl = new ExerciseBus();
            exerciseList = bl.GetExer(Convert.ToInt32(currentCourse.CourseID), Convert.ToInt32(currentCourse.ClassID));
            //判断是否有历史数据

            if (exerciseList.Find(c => c.up_status_time != null) != null)
            {
                if (CommHelp.ShowQuestion("是否继续上次试题？") == DialogResult.Yes)
                {//继续试题
                    #region 查找id 比较大时间 最大 id 索引+1
                    // Finds the index of the exercise with the latest up_status_time. Example: the
                    // latest is at index 3, so questionIndexInList becomes 2 and
                    // SelectExercise(true) below moves it to 3.
                    var first = exerciseList.IndexOf(exerciseList.Find(y => y.up_status_time == exerciseList.Max(x => x.up_status_time)));

                    // When the latest is at index 0, the index stays -1, and the increment below
                    // still lands on 0.
                    if (first > 0)
                    {
                        questionIndexInList = first - 1;
                    }
                    #endregion
                }
                else
                {//不需要继续试题，则删除历史数据
                    // Declining deletes the stored history for this class and course and clears
                    // the in-memory results, so every question starts empty.
                    ExerciseHistoryBus.deleteHistory(int.Parse(currentCourse.ClassID), int.Parse(currentCourse.CourseID));

                    RemoveExamResultInContext();
                }
            }

            // Always shows a question, either the resumed one or the first.
            SelectExercise(true);

            //首次进入教师端启动webbroser、获取不到scrollTop
            if (zoomTimer != null)
            {
                this.zoomTimer.Enabled = false;
            }
            // Polls every 50 ms until the browser has finished loading the first page, then
            // applies the initial zoom once; the earlier timer is disabled first so only one
            // poller runs.
            zoomTimer = new Timer();
            zoomTimer.Tick += new EventHandler(zoomTimer_Tick);
            zoomTimer.Interval = 50;
            zoomTimer.Enabled = true;
        }

        /// <summary>
        /// 缩放定时器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void zoomTimer_Tick(object sender, EventArgs e)
        {
            // The browser may have been disposed, for example while the form closes, so its state
            // is read only while it is still alive.
            if (!webBrowser.IsDisposed)
            {
                if (webBrowser.ReadyState == WebBrowserReadyState.Complete)
                {
                    // Stopping the timer first makes the initial +0.5 zoom happen exactly once.
                    this.zoomTimer.Enabled = false;
                    inipbZoomIn();
                }
            }
        }

        private void RemoveExamResultInContext()
        {
            // Only the in-memory results of this course's exam are cleared, if it has any.
            if (currentCourse.CourseID == exam.examid && exam.data != null)
            {                
                exam.data.Clear();
            }
        }

        /// <summary>
        /// Maximizes the window and fills the student list. The ListViewEx built-in sort is turned
        /// off because sorting is done by listViewStudent_ColumnClick. Errors are logged together
        /// with the IE version.
        /// </summary>
        private void ExerciseWindow_Load(object sender, EventArgs e)
        {
            try
            {
                WindowState = FormWindowState.Maximized;

                listViewStudent.IsSort = false;
                updateStudentList();
            }
            catch (Exception ex)
            {
                SysLog.Log(SysInfo.ID, CommHelp.GetTime(), "ExerciseWindow_Load", ex.ToString() + webBrowser.GetIEVersion());
            }
        }

        /// <summary>
        /// Unhooks this form from the main form's keypad events, then shows and refreshes the owner
        /// form, so an Owner must have been set when the form was opened.
        /// </summary>
        private void ExerciseWindow_FormClosed(object sender, FormClosedEventArgs e)
        {
            HomeForm.MainFormObject.RemoveTorteNixEventForActivedForm();
            //关闭ReplayWindow,激活父窗口
            Form parentForm = this.Owner;
            parentForm.Show();
            parentForm.BringToFront();
            parentForm.Refresh();
        }
        #endregion

        private static readonly object lockObj = new object();

        /// <summary>
        /// Explicit ITorteNix members that forward to the Form's own Show and ShowDialog.
        /// </summary>
        void ITorteNix.Show()
        {
            Show();
        }

        DialogResult ITorteNix.ShowDialog()
        {
            return ShowDialog();
        }

        public string GetFormName()
        {
            return this.Name;
        }

        /// <summary>
        /// Subscribes this window to keypad answers and chair-control requests. RemoveVote detaches
        /// the same two handlers, so the calls must be paired to avoid double delivery.
        /// </summary>
        public void CreateVote()
        {
            HomeForm.MainFormObject.Cho.KeyStatus += SDKConnCho_KeyStatus;
            HomeForm.MainFormObject.Req.ChairControl += Req_ChairControl;
        }

        public void RemoveVote()
        {
            HomeForm.MainFormObject.Cho.KeyStatus -= SDKConnCho_KeyStatus;
            HomeForm.MainFormObject.Req.ChairControl -= Req_ChairControl;
        }

        /// <summary>
        /// Uses the window handle as the form's identity; reading Handle creates the handle if it
        /// does not exist yet.
        /// </summary>
        public string IDNUM()
        {
            return this.Handle.ToString();
        }


        private void ExerciseWindow_Activated(object sender, EventArgs e)
        {
            // Tells the main form which window is active, by handle string.
            HomeForm.MainFormObject.ActiveChanged(IDNUM());
        }

        /// <summary>
        /// Records layout values, then realigns the answer panel now that the form has its real
        /// size.
        /// </summary>
        private void ExerciseWindow_Shown(object sender, EventArgs e)
        {
            plARHeight = plAR.Location.Y;
            maxHeight = this.Height;
            RePLSize();

            // The loading callback polls the connection state every 100 ms while it is 检测中
            // (checking) and shows a message if the result is 未连接 (not connected).
            Comm.LoadingForm.LoadingHandler.Show(this,(args) => {
                args.Caption = "正在检测设备连接是否正常...";
                args.Change();
                while (HomeForm.MainFormObject.TorteNixConnState == Enum_TorteNixConnState.检测中)
                {
                    System.Threading.Thread.Sleep(100);
                }
                if (HomeForm.MainFormObject.TorteNixConnState == Enum_TorteNixConnState.未连接)
                {
                    args.Execute((t) =>
                    {
                        CommHelp.ShowInfo("基站未连接,请稍后重新练习！");
                    });
                }
            });

            // The state is read again after the loading step: not connected closes the form,
            // connected loads the exercises, and any other state leaves the form without
            // questions.
            if (HomeForm.MainFormObject.TorteNixConnState == Enum_TorteNixConnState.未连接)
            {
                Close();
                return;
            }
            if (HomeForm.MainFormObject.TorteNixConnState == Enum_TorteNixConnState.已连接)
            {
                LoadExercises(null, null);
            }
        }

        /// <summary>
        /// Maps chair-control codes in ReqInfo: 3 zooms in, 1 zooms out, 2/8 scroll vertically, 4/6
        /// scroll horizontally, 7/9 move to the previous or next question, 5 steps the current
        /// question forward, 11 collapses or expands the list; unknown codes do nothing.
        /// </summary>
        private void Req_ChairControl(string BaseTag, int KeyID, int ReqType, string ReqInfo)
        {
            switch (ReqInfo)
            {
                case "3"://放大
                    pbZoomIn_Click(null, null);
                    break;
                case "1"://缩小
                    pbZoomOut_Click(null, null);
                    break;
                case "2"://下翻	
                    // In WBScroll, false subtracts one step from the offset and true adds one.
                    WBScroll(false, (int)Enum_Scroll_Orientation.Vertical);
                    break;
                case "8"://上翻
                    WBScroll(true,(int)Enum_Scroll_Orientation.Vertical);
                    break;
                case "4"://右翻
                    WBScroll(false,(int)Enum_Scroll_Orientation.Horizontal);
                    break;
                case "6"://左翻
                    WBScroll(true,(int)Enum_Scroll_Orientation.Horizontal);
                    break;
                case "7"://当前题目上一题
                    SelectExercise(false);
                    break;
                case "9"://下一题
                    SelectExercise(true);
                    break;
                case "5"://显示结果或者下一页内容
                    // Code 5 acts like btnStop_Click while answering is open, and like
                    // btnRight_Click once results are shown and the right answer has not yet been
                    // added.
                    if(btnStop.Enabled)
                    {
                        DispExerciseResults();
                        isShowResult = true;
                        arContainer.ShowResult();
                    }
                    else if(btnRight.Enabled)
                    {
                        btnRight.Enabled = false;
                        string html0 = getCurrentQuestionHtml() + getOverQuestionHtml() + RightAnswerAndAnalysisHtml();
                        BindChromeBrowser(html0);
                    }
                    break;
                case "11"://收缩
                    skinSplitContainer_content.CollapseOrExpand();

                    break;
                default:                
                    break;
            }
        }

       

        /// <summary>
        /// Handles one keypad answer. It is ignored until tempTimer opens the gate, or when the
        /// keypad id matches no student's hid.
        /// </summary>
        private void SDKConnCho_KeyStatus(string BaseTag, int KeyID, string KeyValue, double KeyTime)
        {
            try
            {
                if (!isDetailSDKConnCho)
                    return;

                // A negative key time is stored and shown as 600.
                if (KeyTime < 0)
                    KeyTime = 600;

                if (bindedStudents.Find(c => c.hid == KeyID.ToString()) != null)
                {
                    var student_id = bindedStudents.Find(c => c.hid == KeyID.ToString()).StudentID;
                    // Students are matched on column 0, which holds the StudentID and is hidden at
                    // width 0, with a whole-text match.
                    ListViewItem item = listViewStudent.FindItemWithText(student_id, false, 0, false);
                    if (item == null)
                        return;
                    //前台
                    item.SubItems[StudentAnswer.Index].Text = "已回答";
                    item.SubItems[StudentKeyTime.Index].Text = KeyTime.ToString();
                    //问题重写

                    EResultModelCollection result = exam.GetExerciseResults(currentExercise.id.ToString());
                    // The result collection is created by DoExercise; if there is none for this
                    // exercise, only the list row is updated.
                    if (result == null)
                    {
                        return;
                    }

                    EResultModel eresult = result.GetExerciseResult(student_id);

                    //后台
                    if (eresult == null)
                    {
                        //无数据，新建数据，并添加
                        EResultModel newData = new EResultModel(student_id);
                        if (result.result == null)
                        {
                            result.result = new List<EResultModel>();
                        }
                        result.result.Add(newData);
                        eresult = result.GetExerciseResult(student_id);
                    }

                    eresult.name = item.SubItems[StudentName.Index].Text;
                    // The stored answer uses the data form (true/false as "1"/"2", multiple choice
                    // comma-separated), while the panel below gets the display form.
                    eresult.answer = getFormatStrByQT((Enum_QuestionType)currentExercise.question_type.Value, KeyValue);
                    eresult.duration = KeyTime.ToString();
                    eresult.answertime = CommHelp.GetTime();

                    RequestBehaviorLog.SAnswerLog(Convert.ToInt32(student_id), Convert.ToInt32(currentCourse.CourseID), Convert.ToInt32(currentExercise.id), eresult.answer);

                    // Each key press is logged and written to history with the exercise's parent
                    // id and the flag "0".
                    ExerciseHistoryBus.AddExerciseHistory(exam.examid, currentExercise.id.ToString(), student_id
                        , eresult.answer, KeyTime.ToString(), currentTeacherClass.ClassID, currentExercise.parent_id.Value, "0");

                    arContainer.AddAR(student_id, eresult.name, getFormatStrByQT((
                        Enum_QuestionType)currentExercise.question_type.Value, KeyValue,false), isShowResult);

                    // Refreshes the question and answered counters in lblTJ.
                    statisticsContent();
                }
            }
            catch (Exception ex)
            {
                SysLog.Log(SysInfo.ID, CommHelp.GetTime(), "SDKConnCho_KeyStatus", ex.ToString() + webBrowser.GetIEVersion());
            }
        }

        /// <summary>
        /// Converts a raw key value according to the current exercise's type. Single choice passes
        /// through, e.g. "B". Multiple choice is comma-joined, e.g. "ABD" → "A,B,D". For
        /// true/false, A/B become "1"/"2" when isToData is true, or 正确/错误 (right/wrong) when it is
        /// false; any other value, or any other type, gives "".
        /// </summary>
        private string getFormatStrByQT(Enum_QuestionType qt, string KeyValue, bool isToData = true)
        {
            string eresult = "";

            if (currentExercise.question_type.Value == (int)Enum_QuestionType.单选题)
            {
                eresult = KeyValue;
            }
            else if (currentExercise.question_type.Value == (int)Enum_QuestionType.多选题)
            {
                var chars = KeyValue.ToCharArray();
                string es = chars[0] + "";
                for (int i = 1; i < chars.Length; i++)
                {
                    es = es + "," + chars[i];
                }
                eresult = es;
            }
            else if (currentExercise.question_type.Value == (int)Enum_QuestionType.判断题)
            {
                if (isToData)
                {
                    if (KeyValue == "A")
                    {
                        eresult = "1";
                    }
                    else if (KeyValue == "B")
                    {
                        eresult = "2";
                    }
                }
                else
                {
                    if (KeyValue == "A")
                    {
                        eresult = "正确";
                    }
                    else if (KeyValue == "B")
                    {
                        eresult = "错误";
                    }
                }                
            }

            return eresult;
        }

        /// <summary>
        /// Reverses the true/false storage form for display: "1" → 正确, "2" → 错误, anything else →
        /// "". Other types return the stored text unchanged.
        /// </summary>
        private string getFormatStrByHistoryQT(Enum_QuestionType qt, string KeyValue)
        {
            string eresult = "";
            if (currentExercise.question_type.Value == (int)Enum_QuestionType.判断题)
            {
                if (KeyValue == "1")
                {
                    eresult = "正确";
                }
                else if (KeyValue == "2")
                {
                    eresult = "错误";
                }                
            }
            else
            {
                eresult = KeyValue;
            }

            return eresult;
        }

        //筛选
        private void btnSelect_Click(object sender, EventArgs e)
        {
            // The button's Tag carries the category text passed to SelectWindow, e.g. 基本概念.
            var btn = (ImageButton)sender;
            SelectWindow selectWindow = new SelectWindow(exerciseList,exam,btn.Tag.ToString());

            selectWindow.ShowDialog();

            // An empty exerciseID means nothing was chosen, so the current question stays as it
            // is.
            if (selectWindow.exerciseID != string.Empty)
            {
                currentExercise = exerciseList.Find(item => item.id == Convert.ToInt32(selectWindow.exerciseID));
                
                // Keeps the navigation index in step with the chosen exercise, so later
                // next/previous moves continue from it.
                questionIndexInList = exerciseList.IndexOf(currentExercise);

                try
                {
                    // Answering state: only Stop is enabled, while selection, right answer and
                    // report wait until the question is stopped.
                    btnStop.Enabled = true;
                    btnSelect1.Enabled = false;
                    btnSelect2.Enabled = false;
                    btnSelect3.Enabled = false;
                    btnRight.Enabled = false;
                    btn_QuizReport.Enabled = false;
                    //清除已有选择
                    InitAnswerDisplay();

                    // Configures the base station for the chosen question type, or stops it for
                    // types that take no keypad answers.
                    SetSDKConnectionByQuestion();

                    DoExercise();

                    if (tempTimer != null)
                    {
                        tempTimer.Enabled = false;
                    }
                    // Restarts the two-second gate; the previous timer is disabled so only one
                    // tick sets the flag.
                    tempTimer = new Timer();
                    tempTimer.Tick += new EventHandler(TempTimer_Tick);
                    tempTimer.Interval = 2000;
                    tempTimer.Enabled = true;
                }
                catch (Exception ex)
                {
                    SysLog.Log(SysInfo.ID, CommHelp.GetTime(), "btnSelect_Click", ex.ToString() + webBrowser.GetIEVersion());
                }
            }
        }

        //停止答题
        private void btnStop_Click(object sender, EventArgs e)
        {
            // Ends answering, shows the final answers and statistics, and switches the answer
            // panel to result mode.
            DispExerciseResults();
            isShowResult = true;
            arContainer.ShowResult();
        }

        //显示正确答案
        private void btnRight_Click(object sender, EventArgs e)
        {
            // Disabled first so the answer is added only once; the page is rebuilt from the
            // question, the statistics and the right answer with analysis at the current zoom.
            btnRight.Enabled = false;
            string html = getCurrentQuestionHtml() + getOverQuestionHtml() + RightAnswerAndAnalysisHtml();
            BindChromeBrowser(html);
        }

        //上一题
        private void btnLast_Click(object sender, EventArgs e)
        {
            SelectExercise(false);
        }

        //下一题
        private void btnNext_Click(object sender, EventArgs e)
        {
            SelectExercise(true);
        }

        //显示结果放大
        private void pbZoomIn_Click(object sender, EventArgs e)
        {
            // If the browser already has focus, moving focus to the label and back forces the
            // focus change to happen again.
            if (!webBrowser.Focused)
            {
                webBrowser.Focus();
            }
            else
            {
                this.lblzoom.Focus();
                webBrowser.Focus();
            }
            // Example: 1.5 → 1.6, sent as 160 percent, with the label showing "1.6"; the page then
            // returns to the top-left.
            zoomFactor += 0.1;
            WebBrowserZoom(Convert.ToInt32(zoomFactor * 100));
            lblzoom.Text = string.Format("{0:N1}", zoomFactor);
            wbScrollIni();
        }

        /// <summary>
        /// Applied once after the first page loads: 1.0 → 1.5, sent as 150 percent, and the zoom
        /// label becomes visible.
        /// </summary>
        private void inipbZoomIn()
        {
            zoomFactor += 0.5;
            WebBrowserZoom(Convert.ToInt32(zoomFactor * 100));
            lblzoom.Text = string.Format("{0:N1}", zoomFactor);
            lblzoom.Visible=true;
            wbScrollIni();
        }

        private void WebBrowserZoom(int percent)
        {

            try
            {
                // Optical zoom through the ActiveX browser's ExecWB, without a prompt.
                SHDocVw.WebBrowser axIWebBrowser2 = (SHDocVw.WebBrowser)webBrowser.ActiveXInstance;
                object zoomLevel = percent;
                object EMPTY = System.IntPtr.Zero;
                axIWebBrowser2.ExecWB(SHDocVw.OLECMDID.OLECMDID_OPTICAL_ZOOM, SHDocVw.OLECMDEXECOPT.OLECMDEXECOPT_DONTPROMPTUSER,
                   ref zoomLevel, ref EMPTY);
            }
            catch (System.Runtime.InteropServices.COMException)
            {
                ((mshtml.HTMLDocument)this.webBrowser.Document.DomDocument).body.style.setAttribute("zoom", percent * 1.0 / 100, 1);
            }
            catch (Exception ex)
            {
                SysLog.Log(SysInfo.ID, CommHelp.GetTime(), "WebbroswerZoom", ex.ToString() + webBrowser.GetIEVersion());
            }

        }

        //显示结果缩小
        private void pbZoomOut_Click(object sender, EventArgs e)
        {
            if (!webBrowser.Focused)
            {
                webBrowser.Focus();
            }
            else
            {
                this.lblzoom.Focus();
                webBrowser.Focus();
            }

            // Zoom goes down in 0.1 steps and goes no further once zoomFactor is at 0.1.
            if (Math.Round(zoomFactor, 1) <= 0.1)
            {
                return;
            }
            // Example: 0.2 → 0.1, and Convert.ToInt32 of about 10.0000001 sends 10 percent.
            zoomFactor -= 0.1;
            WebBrowserZoom(Convert.ToInt32(zoomFactor * 100));
            lblzoom.Text = string.Format("{0:N1}", zoomFactor);
            wbScrollIni();
        }

        //显示标准答案(选择页面)
        private void btnShowAnswer_Click(object sender, EventArgs e)
        {
            // plAR starts hidden. The button image is set to match the state that follows, then
            // visibility is flipped.
            if (plAR.Visible)
            {
                btnShowAnswer.NormalImage = Properties.Resources.Exercise_Show_answer;
            }
            else
            {
                btnShowAnswer.NormalImage = Properties.Resources.Exercise_visible_answer;
            }
            plAR.Visible = !plAR.Visible;
        }

        //主界面宽度改变，左侧下侧改变
        private void skinSplitContainer1_Panel1_SizeChanged(object sender, EventArgs e)
        {
            RePLSize();
        }

        #region funtions
        //排序
        private void listViewStudent_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Only column 3 (answer) and column 4 (time) sort; clicks on other columns return
            // without change. Rows are copied out first because the list is cleared and refilled
            // in sorted order.
            List<ListViewItem> items = new List<ListViewItem>();
            foreach (ListViewItem item in listViewStudent.Items)
            {
                items.Add(item);
            }

            if (e.Column == 3)
            {
                if (orderby == 0)
                {
                    // OrderBy on the empty flag puts unanswered rows (false < true) last in both
                    // directions; answers then sort by text.
                    items = items.OrderBy(item => (string.IsNullOrEmpty(item.SubItems[3].Text))).ThenByDescending(item => item.SubItems[3].Text).ToList();
                }
                else
                {
                    items = items.OrderBy(item => (string.IsNullOrEmpty(item.SubItems[3].Text))).ThenBy(item => item.SubItems[3].Text).ToList();
                }
            }
            else if (e.Column == 4)
            {
                if (orderby == 0)
                {
                    // Time sorts as a decimal with empty treated as 0, still keeping rows with an
                    // empty answer last.
                    items = items.OrderBy(item => (string.IsNullOrEmpty(item.SubItems[3].Text))).ThenByDescending(item => Convert.ToDecimal(string.IsNullOrEmpty(item.SubItems[4].Text) ? "0" : item.SubItems[4].Text)).ToList();
                }
                else
                {
                    items = items.OrderBy(item => (string.IsNullOrEmpty(item.SubItems[3].Text))).ThenBy(item => Convert.ToDecimal(string.IsNullOrEmpty(item.SubItems[4].Text) ? "0" : item.SubItems[4].Text)).ToList();
                }
            }
            else
                return;

            listViewStudent.BeginUpdate();
            listViewStudent.Items.Clear();

            // Clears the arrow suffix on other headers before marking this one: descending (Des)
            // when orderby was 0, ascending (Asc) otherwise.
            listViewStudent.ClearSortColumnText();
            string name = listViewStudent.Columns[e.Column].Text;
            listViewStudent.Columns[e.Column].Text = orderby == 0 ? name +  listViewStudent.Des : name + listViewStudent.Asc; //复位其他的列的排序状态
            orderby = orderby == 0 ? 1 : 0;
            foreach (ListViewItem item in items)
            {
                this.listViewStudent.Items.Add(item);
            }
            listViewStudent.EndUpdate();

            items.Clear();

        }

        /// <summary>
        /// Starts a question. It makes sure a result collection exists, holding the right answer
        /// and an empty correct rate.
        /// </summary>
        private void DoExercise()
        {
            try
            {
                string startime = CommHelp.GetTime();
                if (exam.GetExerciseResults(currentExercise.id.ToString()) == null)
                {
                    //EResultModelCollection 不存在，则新建
                    EResultModelCollection eresult = new EResultModelCollection(currentExercise.id.ToString(), startime,currentExercise.knowledge_id,currentExercise.knowledge_name);
                    eresult.right = currentExercise.answer;
                    eresult.correctrate = String.Empty;
                    if (exam.data == null)
                    {
                        exam.data = new List<EResultModelCollection>();
                    }
                    exam.data.Add(eresult);
                }

                // The start time is reset on every visit, including revisits to a question that
                // already has answers.
                exam.GetExerciseResults(currentExercise.id.ToString()).starttime = startime;
                //课堂练习开始
                RequestBehaviorLog.TBeginQuestionLog(Convert.ToInt32(currentCourse.CourseID), Convert.ToInt32(currentExercise.id));
                //显示Question
                BindChromeBrowser(getCurrentQuestionHtml());
                // The zoom buttons start disabled in the designer and stay enabled once a question
                // has been shown.
                pbZoomIn.Enabled = true;
                pbZoomOut.Enabled = true;
                // Marks the exercise as used ("1") for this class and course.
                new ExerciseBus().UpdateExerciseStatusToUsedStatus(Convert.ToInt32(currentExercise.id),Convert.ToInt32(currentCourse.ClassID),"1",Convert.ToInt32(currentCourse.CourseID));
                statisticsContent();
            }
            catch (Exception ex)
            {
                SysLog.Log(SysInfo.ID, CommHelp.GetTime(), "doExercise", ex.ToString() + webBrowser.GetIEVersion());
            }
        }

        /// <summary>
        /// Builds the question page: a title with the id, type name and objective/subjective label,
        /// then optional media, the parent topic and the topic itself, all inside a div styled with
        /// webStyle.
        /// </summary>
        private string getCurrentQuestionHtml()
        {
            //题型，分类
            string qttype = CommHelp.ParseEnumName<Enum_QuestionType>(currentExercise.question_type.ToString()).ToString();
            string fltype = (currentExercise.fenlei == (int)Enum_ExerciseList_FenLei.Objective) ? "客观题" : "主观题";
            string html_title = string.Format(@"<h4>&nbsp;&nbsp;&nbsp;<div class=""questionititleimg""></div>&nbsp;题号：{0} 题型：{1} [{2}]</h4>", currentExercise.id.ToString(),qttype,fltype);

            #region 组装试题信息
            StringBuilder html = new StringBuilder();
            //显示媒体文件
            string xMedia = "";
            // Media is embedded only when topic_pic names a file that exists on disk.
            if (!string.IsNullOrEmpty(currentExercise.topic_pic) && File.Exists(currentExercise.topic_pic))
            {
                xMedia = TeacherTerminal.Comm.Media.MediaPlayHtml.CreateMediaPlayHtml(currentExercise.topic_pic);
            }
            // Image URLs in both HTML fragments are rewritten to local paths under the course
            // folder.
            string parent_omit_html = CommHelp.ReplaceImgUrlToLocalPath(currentExercise.parent_id.ToString(),currentExercise.parent_topic_html, currentCourse.CourseID, SysInfo.CoursesPath);
            //replace image path
            string omit_html = CommHelp.ReplaceImgUrlToLocalPath(currentExercise.id.ToString(), currentExercise.topic, currentCourse.CourseID, SysInfo.CoursesPath);
            html.Append(html_title + "<div style='" + webStyle + "'>" + xMedia + parent_omit_html + omit_html + "</div>");
            #endregion

            return html.ToString();
        }

        private string getOverQuestionHtml()
        {
            EResultModelCollection collection = exam.GetExerciseResults(currentExercise.id.ToString());
            // The banner reads 答题已结束 (answering has ended); the statistics are built with flag
            // false here, while DispExerciseResults passes true.
            StringBuilder sb = new StringBuilder("<br><div style=\"display:inline-block;\">答题已结束</div><br/>");
            //统计图生成
            string content = new ExerciseBus().ExerciseStatistics(collection, currentExercise,false);
            sb.Append(content);


            return sb.ToString();
        }

        private string RightAnswerAndAnalysisHtml()
        {
            return new ExerciseBus().RightAnswerAndAnalysisHtml(currentExercise, exam, zoomFactor);
        }
        /// <summary>
        /// 根据选择的问题设置tortenixcho
        /// </summary>
        private void SetSDKConnectionByQuestion()
        {
            // All option settings are made before Start.
            HomeForm.MainFormObject.Cho.OptionsMode = 1;
            
            HomeForm.MainFormObject.Cho.ModifyMode = 1;
            HomeForm.MainFormObject.Cho.LessEnabled = 0;
            if (currentExercise.question_type == (int)Enum_QuestionType.单选题)
            {
                // Single choice: answer_num options with one selectable, e.g. 4 options and 1
                // pick.
                HomeForm.MainFormObject.Cho.Options = Convert.ToInt16(currentExercise.answer_num);
                HomeForm.MainFormObject.Cho.OptionalN = 1;
            }
            else if (currentExercise.question_type == (int)Enum_QuestionType.多选题)
            {
                // Multiple choice: up to answer_num selections among answer_num options.
                HomeForm.MainFormObject.Cho.Options = Convert.ToInt16(currentExercise.answer_num);
                HomeForm.MainFormObject.Cho.OptionalN = Convert.ToInt16(currentExercise.answer_num);
            }
            else if (currentExercise.question_type == (int)Enum_QuestionType.判断题)
            {
                // True/false: two options and one pick.
                HomeForm.MainFormObject.Cho.Options = 2;
                HomeForm.MainFormObject.Cho.OptionalN = 1;
            }
            else
            {
                // Other questions take no keypad answers, so the base station is stopped.
                HomeForm.MainFormObject.Cho.Stop();
                return;
            }
            HomeForm.MainFormObject.Cho.StartMode = 1;

            try
            {
                // A start failure is logged and shown to the teacher; the question is still
                // displayed.
                HomeForm.MainFormObject.Cho.Start();
            }
            catch (Exception e)
            {
                SysLog.Log(SysInfo.ID, CommHelp.GetTime(), "SetSDKConnectionByQuestion", e.ToString() + webBrowser.GetIEVersion());
                CommHelp.ShowError(e.Message);
            }
        }
        #endregion

        #region

        /// <summary>
        /// 显示上一题/下一题内容
        /// </summary>
        /// <param name="action">true表示下一题，false表示上一题</param>
        public void SelectExercise(bool action)
        {
            // The gate closes before the switch so answers meant for the previous question are not
            // stored under the new one.
            isDetailSDKConnCho = false;
            isShowResult = false;

            scroll_x = 0;
            scroll_y = 0;
            if (action)
                questionIndexInList++;
            else if (!action)
                questionIndexInList--;
            // Wraps around. With 5 exercises, next from index 4 goes to 0 and previous from 0 goes
            // to 4. With an empty list, next ends at 0 and returns below, and previous ends at -1
            // and is skipped.
            if (action && questionIndexInList == exerciseList.Count)
            {

                questionIndexInList = 0;
            }
            else if (!action && questionIndexInList < 0)
            {
                questionIndexInList = exerciseList.Count - 1;
            }
            if (questionIndexInList >= 0)
            {
                if (exerciseList.Count == 0)
                    return;

                this.currentExercise = exerciseList[questionIndexInList];

                // Only the three keypad types configure and start the base station; any other type
                // stops it.
                if (currentExercise.question_type == (int)Enum_QuestionType.单选题 || currentExercise.question_type == (int)Enum_QuestionType.判断题
                    || currentExercise.question_type == (int)Enum_QuestionType.多选题)
                {
                    SetSDKConnectionByQuestion();
                }
                else
                {
                    HomeForm.MainFormObject.Cho.Stop();//停止连接
                }
                try
                {
                    btnStop.Enabled = true;
                    btnSelect1.Enabled = false;
                    btnSelect2.Enabled = false;
                    btnSelect3.Enabled = false;
                    btnRight.Enabled = false;
                    btn_QuizReport.Enabled = false;
                    //清除已有选择
                    InitAnswerDisplay();

                    DoExercise();

                    if (tempTimer != null)
                    {
                        tempTimer.Enabled = false;
                    }
                    tempTimer = new Timer();
                    tempTimer.Tick += new EventHandler(TempTimer_Tick);
                    tempTimer.Interval = 2000;
                    tempTimer.Enabled = true;
                }
                catch (Exception ex)
                {
                    SysLog.Log(SysInfo.ID, CommHelp.GetTime(), "SelectExercise", ex.ToString() + webBrowser.GetIEVersion());
                }
            }

            // Focus goes back to the browser even when no question was shown.
            if (!this.webBrowser.Focused)
            {
                this.webBrowser.Focus();
            }
        }

        void TempTimer_Tick(object sender, EventArgs e)
        {
            // One-shot: the timer is stopped, and from this point keypad answers for the current
            // question are accepted.
            tempTimer.Enabled = false;
            isDetailSDKConnCho = true;
        }

        /// <summary>
        /// Clears the answer panel and the answer and time columns, then restores any answers
        /// already stored for the current exercise, such as on resume or revisit. Each student is
        /// handled in its own try block so one failure does not stop the rest.
        /// </summary>
        private void InitAnswerDisplay()
        {
            arContainer.ClearARs();
            foreach (var student in bindedStudents)
            {
                try
                {
                    ListViewItem item = listViewStudent.FindItemWithText(student.StudentID, false, 0, false);
                    if (item != null)
                    {
                        item.SubItems[StudentAnswer.Index].Text = "";
                        item.SubItems[StudentKeyTime.Index].Text = "";

                        //问题重写
                        EResultModelCollection result = exam.GetExerciseResults(currentExercise.id.ToString());
                        if (result != null && result.result != null)
                        {
                            EResultModel eresult = result.result.Find((rsitem) => rsitem.id == student.StudentID);
                            // A restored answer shows 已回答 (answered) with its duration and is
                            // added to the panel in display form, not in result mode.
                            if (eresult != null && result.result.Count > 0)
                            {
                                item.SubItems[StudentAnswer.Index].Text = "已回答";
                                item.SubItems[StudentKeyTime.Index].Text = eresult.duration;

                                arContainer.AddAR(student.StudentID, student.StudentName,getFormatStrByHistoryQT((Enum_QuestionType)currentExercise.question_type.Value,eresult.answer), false);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    SysLog.Log(SysInfo.ID, CommHelp.GetTime(), "InitAnswerDisplay", ex.ToString() + webBrowser.GetIEVersion());
                }
            }
        }


        //更新签到
        void listViewStudent_BindLoginImage(int idx)
        {
            // Any picture already embedded in column 2 of this row is removed first, so rows do
            // not pile up controls.
            Control c = listViewStudent.GetEmbeddedControl(2, idx);
            if (c != null)
            {
                listViewStudent.RemoveEmbeddedControl(c);
            }
            PictureBox pb = new PictureBox();

            // The image follows the status text: 已绑定 (bound) or any other value.
            if (listViewStudent.Items[idx].SubItems[StudentLogin.Index].Text == "已绑定")
            {
                pb.Image = Properties.Resources.binded;
            }
            else
            {
                pb.Image = Properties.Resources.Unbinded;
            }
            pb.SizeMode = PictureBoxSizeMode.CenterImage;
            listViewStudent.AddEmbeddedControl(pb, 2, idx);
        }
        #endregion

        #region functions

        /// <summary>
        /// Lists only students with a keypad id (hid). Column 0 holds the StudentID that every
        /// lookup matches on, followed by name, status, answer and time in column order.
        /// </summary>
        private void updateStudentList()
        {
            listViewStudent.Items.Clear();
            listViewStudent.BeginUpdate();
            foreach (var student in bindedStudents)
            {
                if (string.IsNullOrEmpty(student.hid)) continue;
                ListViewItem item = new ListViewItem(student.StudentID);
                item.SubItems.Add(student.StudentName);
                item.SubItems.Add("已绑定");
                item.SubItems.Add("");
                item.SubItems.Add("");
                listViewStudent.Items.Add(item);
                listViewStudent_BindLoginImage(item.Index);
                // Adds one per listed student; this count is the denominator of the answered
                // figure.
                bindedStudentCount++;
            }
            listViewStudent.EndUpdate();
        }


        /// <summary>
        /// chromebrowser显示HTML
        /// </summary>
        /// <param name="html"></param>
        private void BindChromeBrowser(string html)
        {
            // The report and the browser share split_browser.Panel1, so the report is closed before
            // the panel is cleared.
            CloseQuizReport();
            split_browser.Panel1.Controls.Clear();
            // Strips HTML comments, allowing optional spaces inside the markers, before the body
            // is wrapped and loaded.
            string chtmlBody = Regex.Replace(html, @"<\s?!\s?-\s?-.*?-\s?-\s?>", "");
            if(this.webBrowser.IsDisposed)
            {
                this.webBrowser=new WebBrowserEx();
            }
            this.webBrowser.DocumentText = CommHelp.WrapHtmlHead(chtmlBody);
            this.webBrowser.Dock = DockStyle.Fill;
            // The browser is added back after the panel is cleared, filling the panel.
            split_browser.Panel1.Controls.Add(this.webBrowser);
        }

        #endregion

        /// <summary>
        /// 答题结果统计:
        /// 1.停止答题
        /// </summary>
        private void DispExerciseResults()
        {
            try
            {
                // Records end times, flips the buttons to the finished state and stops the base
                // station.
                exam.endtime = CommHelp.GetTime();
                btnStop.Enabled = false;
                btnSelect1.Enabled = true;
                btnSelect2.Enabled = true;
                btnSelect3.Enabled = true;
                btnRight.Enabled = true;
                btn_QuizReport.Enabled = true;
                HomeForm.MainFormObject.Cho.Stop();

                //将后台答题结果填入
                EResultModelCollection collection = exam.GetExerciseResults(currentExercise.id.ToString());
                collection.endtime = CommHelp.GetTime();

                RequestBehaviorLog.TEndQuestionLog(Convert.ToInt32(currentCourse.CourseID), Convert.ToInt32(currentExercise.id));
                //前台答题结果
                if (currentExercise.question_type == (int)Enum_QuestionType.单选题)
                {
                    if (collection.result != null)
                    {
                        foreach (EResultModel item in collection.result)
                        {
                            ListViewItem listViewItem = listViewStudent.FindItemWithText(item.id, false, 0, false);
                            if (listViewItem != null)
                            {
                                listViewItem.SubItems[StudentAnswer.Index].Text = item.answer;
                                listViewItem.SubItems[StudentKeyTime.Index].Text = item.duration;
                            }
                        }
                    }                    
                }
                else if (currentExercise.question_type == (int)Enum_QuestionType.多选题)
                {//多选输出
                    if (collection.result != null)
                    {
                        foreach (EResultModel item in collection.result)
                        {
                            ListViewItem listViewItem = listViewStudent.FindItemWithText(item.id, false, 0, false);
                            if (listViewItem != null)
                            {
                                listViewItem.SubItems[StudentAnswer.Index].Text = item.answer;
                                listViewItem.SubItems[StudentKeyTime.Index].Text = item.duration;
                            }
                        }
                    }
                }
                else if (currentExercise.question_type == (int)Enum_QuestionType.判断题)
                {//判断输出
                    if (collection.result != null)
                    {
                        foreach (EResultModel item in collection.result)
                        {
                            ListViewItem listViewItem = listViewStudent.FindItemWithText(item.id, false, 0, false);
                            if (listViewItem != null)
                            {
                                if (item.answer == "1")
                                {
                                    listViewItem.SubItems[StudentAnswer.Index].Text = "正确";
                                }
                                else if (item.answer == "2")
                                {
                                    listViewItem.SubItems[StudentAnswer.Index].Text = "错误";
                                }
                                listViewItem.SubItems[StudentKeyTime.Index].Text = item.duration;
                            }
                        }
                    }                    
                }
                StringBuilder sb = new StringBuilder("<br><div style=\"display:inline-block; \">答题已结束</div><br/>");
                string content = new ExerciseBus().ExerciseStatistics(collection, currentExercise,true);
                sb.Append(content);
                //加载结果
                BindChromeBrowser(this.webBrowser.DocumentText + sb.ToString());
            }
            catch (Exception ex)
            {
                SysLog.Log(SysInfo.ID, CommHelp.GetTime(), "DispExerciseResults", ex.ToString() + webBrowser.GetIEVersion());
            }
        }

        #region 网页滚动条滚动方法
        /// <summary>
        /// Scrolls the page by a tenth of the body size in the given direction. Example: body
        /// bottom 1000 gives a step of 100; true adds while scroll_y ≤ 1000 and false subtracts
        /// while it is ≥ 0, so scroll_y stays between -100 and 1100.
        /// </summary>
        public void WBScroll(bool action,int orientation)
        {
            if (this.webBrowser.Document != null)
            {
                switch (orientation)
                {
                    case (int)Enum_Scroll_Orientation.Vertical:
                        int y = this.webBrowser.Document.Body.ClientRectangle.Bottom;
                        scroll_xy = y / 10;
                        if (action)
                        {
                            if (scroll_y <= y)
                            {
                                scroll_y += scroll_xy;
                            }
                        }
                        else
                        {
                            if (scroll_y >= 0)
                            {
                                scroll_y -= scroll_xy;
                            }
                        }

                        break;
                    case (int)Enum_Scroll_Orientation.Horizontal:
                        int x = this.webBrowser.Document.Body.ClientRectangle.Right;
                        scroll_xy = x / 10;
                        if (action)
                        {
                            if (scroll_x <= x)
                            {
                                scroll_x += scroll_xy;
                            }
                        }
                        else
                        {
                            if (scroll_x >= 0)
                            {
                                scroll_x -= scroll_xy;
                            }
                        }
                        break; 
                }
                // Applies both stored offsets together, so a vertical move keeps the current
                // horizontal offset.
                this.webBrowser.Document.Window.ScrollTo(scroll_x ,scroll_y);                
            }
        }

        private void wbScrollIni()
        {
            // Returns the view to the top-left after each zoom change.
            this.webBrowser.Document.Window.ScrollTo(0, 0);
        }
        #endregion

        #region ar调整
        private void RePLSize()
        {
            // Places the answer panel to the right of the list panel and just above the button
            // strip. Example: form width 1106 and list panel 310 give a width of 751 and x = 321.
            plAR.Width = this.Width - 45 - skinSplitContainer_content.Panel1.ClientSize.Width;
            plAR.Location = new Point((11 + skinSplitContainer_content.Panel1.ClientSize.Width), this.Height - this.split_browser.Panel2.Height - this.plAR.Height - 45);
        }
        #endregion

        #region 统计
        private void statisticsContent()
        {
            // Example: index 2 of 10 with 12 of 30 answered shows "试题：3/10 已作答：12/30".
            lblTJ.Text = "试题：" + (questionIndexInList + 1) + "/" + exerciseList.Count + " 已作答：" + arContainer.ARCount + "/" + bindedStudentCount;
        }

        #endregion
        private void btn_QuizReport_Click(object sender, EventArgs e)
        {
            // Toggles the quiz report. While it is shown, the zoom controls are hidden, since zoom
            // acts on the browser underneath.
            if (report == null)
            {
                lblzoom.Visible = false;
                pbZoomIn.Visible = false;
                pbZoomOut.Visible = false;
                report = new QuizReportControl();
                report.PaintQuizReport(this.split_browser.Panel1.Width, this.split_browser.Panel1.Height);
                // Lets the report close itself through the same path as the button.
                report.closeAction += () =>
                {
                    this.CloseQuizReport();
                };

                this.split_browser.Panel1.Controls.Add(report);
                report.BringToFront();
                report.LoadReport(this.currentCourse);
            }
            else
            {
                this.CloseQuizReport();
            }
        }

        public void CloseQuizReport()
        {
            // Safe to call repeatedly: it does nothing without a report, and clears the field so
            // the next click creates a fresh one.
            if (report != null)
            {
                lblzoom.Visible = true;
                pbZoomIn.Visible = true;
                pbZoomOut.Visible = true;
                report.CloseReport();
                this.split_browser.Panel1.Controls.Remove(report);                
                report = null;
            }
        }

        private void split_browser_Panel1_Paint(object sender, PaintEventArgs e)
        {
            // Re-fits the report to the panel's current size whenever the panel repaints, for
            // example after a resize.
            if (report != null)
            {
                report.PaintQuizReport(this.split_browser.Panel1.Width, this.split_browser.Panel1.Height);
            }
        }
    }
}
