/*
 * Shows a quiz report for one course in an embedded browser page. LoadReport stores the course and
 * loads a local HTML file. When the document completes, Report gathers the class's students, the
 * course exercises and the students' answers. It works out per-option counts, correct rates and
 * each student's correct total, then hands the result to the page's loadReport script as JSON. The
 * control is the page's ObjectForScripting and is COM visible, so the page can call public methods
 * such as ShowMessage, GetExercisetopic and Log.
 */
using Comm;
using Model.Report;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace TeacherTerminal.Comm.Report
{
    /// <summary>
    /// µє·ў»ООс±Ё±н
    /// </summary>
    [ComVisible(true)]
    public class QuizReportControl : UserControl
    {
        /// <summary>
        /// The page is read from Comm\html\quizreport.html under the application's startup folder.
        /// </summary>
        private static readonly string htmlPath = Application.StartupPath + "\\Comm\\html\\quizreport.html";
        /// <summary>
        /// µІЗ°їОіМ
        /// </summary>
        private Model.CoursesModel currentCourse;
        /// <summary>
        /// Called by the close button before the browser is disposed, letting the host react to the
        /// report closing.
        /// </summary>
        public Action closeAction;

        private System.ComponentModel.IContainer components;
        private WebBrowserEx webBrowser1;
        private System.Windows.Forms.ImageButton btn_close;

        /// <summary>
        /// ЗйФХ
        /// </summary>
        public QuizReportControl()
        {
            InitializeComponent();
            // With ObjectForScripting set, script in the page can reach this control's public
            // methods; this relies on the class's ComVisible attribute.
            this.webBrowser1.ObjectForScripting = this;
        }

        /// <summary>
        /// јУФШФЪµ≤Ѕґ±н
        /// </summary>
        /// <param name="_currentCourse"></param>
        public void LoadReport(Model.CoursesModel _currentCourse)
        {
            this.currentCourse = _currentCourse;
            // The report is not built here. DocumentCompleted calls Report once the file has
            // loaded, so currentCourse must be set before loading starts.
            this.webBrowser1.LoadFile(htmlPath);
        }

        /// <summary>
        /// їЄ±’й€Х
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_close_Click(object sender, EventArgs e)
        {
            closeAction?.Invoke();
            // closeAction runs first, then the browser is disposed.
            this.CloseReport();
        }

        /// <summary>
        /// їЄ±’
        /// </summary>
        public void CloseReport()
        {
            this.webBrowser1.Dispose();
        }

        /// <summary>
        /// МбЅї–≈œҐ
        /// </summary>
        /// <param name="message"></param>
        public void ShowMessage(string message)
        {
            CommHelp.ShowInfo(message);
        }

        /// <summary>
        /// html јУФЎ ¬јюµД¬В¶®“е
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            this.Report();
        }

        /// <summary>
        /// јУФЎ
        /// </summary>
        private void Report()
        {
            // Only students with a non-empty hid are reported. ClassID and CourseID must be
            // numeric strings, since int.Parse and Convert.ToInt32 throw otherwise.
            var students = Business.StudentsBus.getStudentsOfClass(int.Parse(currentCourse.ClassID)).FindAll(d => !string.IsNullOrEmpty(d.hid)).ToList();
            var exerDatas = new Business.ExerciseBus().GetExer(Convert.ToInt32(currentCourse.CourseID), Convert.ToInt32(currentCourse.ClassID));
            var studentAndAnswer = Business.ExerciseHistoryBus.getStudentAndAnswer(currentCourse.CourseID, currentCourse.ClassID);
            QuizReportModel quizReportData = new QuizReportModel();
            foreach (var item in students)
            {
                // AnswerCount is the number of answer rows for this student across all exercises
                // of the course.
                var studentAns = studentAndAnswer.FindAll(d => d.studentid.ToString() == item.StudentID).Count;
                quizReportData.Student.Add(new QuizReportStudent { Id = item.StudentID, Name = item.StudentName, AnswerCount = studentAns });
            }
            foreach (var item in exerDatas)
            {
                QuizReportExercise quizReportExercise = new QuizReportExercise();
                quizReportExercise.answer = item.answer;
                quizReportExercise.answer_num = item.answer_num;
                quizReportExercise.question_type = item.question_type.ToString();
                quizReportExercise.Title = item.topic;
                quizReportExercise.id = item.id;
                AddExerciseOption(quizReportExercise, studentAndAnswer);
                foreach (var studentAnswer in quizReportData.Student)
                {
                    // Find takes the first answer row for this student and exercise. Its answer
                    // counts as correct only when the strings are exactly equal, so for a multiple
                    // choice answer "ABC" a row holding "ACB" is not counted.
                    var answer = studentAndAnswer.Find(d => d.exerciseid == item.id && d.studentid.ToString() == studentAnswer.Id);
                    if (answer != null)
                    {
                        if (item.answer == answer.answer)
                        {
                            // Each correct answer adds one to the student's Answer total, which
                            // later orders the student list.
                            quizReportData.Student.Find(d => d.Id == answer.studentid.ToString()).Answer++;
                        }
                    }
                }
                var quizReportExerciseList = new QuizReportExerciseList();
                // Exercises with a parent id other than null or 0 are grouped. The first exercise
                // of a parent creates a list entry carrying the parent's topic, and later ones
                // with the same parent are appended to that entry's ExerciseItem. For example,
                // exercises 11 and 12 both under parent 5 give one entry with two items.
                if (item.parent_id != null && item.parent_id != 0)
                {
                    quizReportExerciseList.IsParent = true;
                    quizReportExerciseList.ParentId = item.parent_id.ToString().SafeToInt();
                    quizReportExerciseList.id = item.id;
                    quizReportExerciseList.Title = item.parent_topic_html;
                    var list = quizReportData.ExerciseList.Find(d => d.ParentId == item.parent_id);
                    if (list != null)
                    {
                        list.ExerciseItem.Add(quizReportExercise);
                        continue;
                    }
                    else
                    {
                        quizReportExerciseList.ExerciseItem.Add(quizReportExercise);
                        quizReportData.ExerciseList.Add(quizReportExerciseList);
                        continue;
                    }
                }

                // Exercises without a parent each get their own entry, in the order the exercises
                // came.
                quizReportExerciseList.IsParent = false;
                quizReportExerciseList.Exercise = quizReportExercise;
                quizReportData.ExerciseList.Add(quizReportExerciseList);
            }

            // Students are sorted by correct total, highest first, before the model is serialized
            // for the page.
            quizReportData.Student = quizReportData.Student.OrderByDescending(d => d.Answer).ToList();
            this.webBrowser1.InvokeScript("loadReport", new object[] { JsonConvert.SerializeObject(quizReportData) });
        }

        /// <summary>
        /// јУФЎtitle
        /// </summary>
        /// <param name="html"></param>
        /// <returns></returns>
        private string GetExerciseTitle(string html)
        {
            // Skips leading paragraphs that are empty once tags are removed and takes the first
            // paragraph with text. The result is cut to 45 characters. Any exception falls back to
            // stripping and cutting the whole input.
            try
            {
                bool isContinue = true;
                do
                {
                    var endIndex = html.IndexOf("</p>");
                    if (endIndex < 0)
                    {
                        break;
                    }
                    var title = ReplaceHtmlTag(html.Substring(0, endIndex).Trim());
                    if (!string.IsNullOrEmpty(title))
                    {
                        html = title;
                        isContinue = false;
                    }
                    else
                    {
                        // 4 is the length of "</p>", so the next search starts after the paragraph
                        // that was just found empty.
                        endIndex += 4;
                        html = html.Substring(endIndex, html.Length - endIndex - 1);
                    }

                } while (isContinue);

                return ReplaceHtmlTag(html, 45);
            }
            catch (Exception)
            {

                return ReplaceHtmlTag(html, 45);
            }
        }

        /// <summary>
        /// ‘≠¬Б»•µфhtml±кЉ« π
        /// </summary>
        /// <param name="html"></param>
        /// <returns></returns>
        public static string ReplaceHtmlTag(string html, int length = 0)
        {
            // Singleline lets . match newlines, so style blocks that span several lines are
            // removed whole.
            string strText = System.Text.RegularExpressions.Regex.Replace(html, "<style[^>]*?>.*?</style>", "", System.Text.RegularExpressions.RegexOptions.Singleline);
            // After style blocks go, entities and tags are dropped and newlines removed, so
            // "<p>a&nbsp;b</p>\n" becomes "ab".
            strText = System.Text.RegularExpressions.Regex.Replace(strText, "&[^;]+;", "");
            strText = System.Text.RegularExpressions.Regex.Replace(strText, "<[^>]+>", "");
            strText = System.Text.RegularExpressions.Regex.Replace(strText, "\n", "");
            // A positive length cuts the text to at most that many characters; the default of 0
            // keeps it whole.
            if (length > 0 && strText.Length > length)
            {
                return strText.Substring(0, length);
            }

            return strText;
        }

        /// <summary>
        /// ћн÷–—°‘с
        /// </summary>
        public void AddExerciseOption(QuizReportExercise quizReportExercise, List<Model.ExerciseHistoryModel> studentAndAnswer)
        {
            // question_type holds the type as text. It is parsed into the enum and written back as
            // the enum name.
            var questionType = CommHelp.ParseEnumName<Model.Enum.Enum_QuestionType>(quizReportExercise.question_type);
            quizReportExercise.question_type = questionType.ToString();
            // studentAnswerCount is the number of answer rows for this exercise. It is stored on
            // every option and is the divisor of CorrectRate.
            var studentAnswerCount = studentAndAnswer.FindAll(d => d.exerciseid == quizReportExercise.id).Count;
            double quizReportExerciseAnswerCount = 0;
            if (questionType == Model.Enum.Enum_QuestionType.单选题)
            {
                // Single choice: options 1 to answer_num come from ChoiceAnswer, and each option
                // counts the rows whose answer equals it exactly. The correct option's count is
                // the number answered right.
                for (int i = 1; i <= quizReportExercise.answer_num; i++)
                {
                    QuizReportExerciseOption quizReportExerciseOption = new QuizReportExerciseOption();
                    quizReportExerciseOption.AnswerCount = studentAnswerCount;
                    quizReportExerciseOption.Option = new Business.ExerciseBus().ChoiceAnswer[i];
                    quizReportExerciseOption.Answer = studentAndAnswer.FindAll(d => d.exerciseid == quizReportExercise.id && d.answer == quizReportExerciseOption.Option).Count;

                    if (quizReportExercise.answer == quizReportExerciseOption.Option)
                    {
                        quizReportExerciseOption.IsAnswer = true;
                        quizReportExerciseAnswerCount = quizReportExerciseOption.Answer;
                    }
                    quizReportExercise.quizReportExerciseOption.Add(quizReportExerciseOption);
                }
            }
            else if (questionType == Model.Enum.Enum_QuestionType.多选题)
            {
                for (int i = 1; i <= quizReportExercise.answer_num; i++)
                {
                    QuizReportExerciseOption quizReportExerciseOption = new QuizReportExerciseOption();
                    quizReportExerciseOption.Option = new Business.ExerciseBus().ChoiceAnswer[i];
                    quizReportExerciseOption.AnswerCount = studentAnswerCount;
                    // Multiple choice: an option is marked correct when the answer string contains
                    // it, and its count is the rows whose answer contains it. Only rows equal to
                    // the whole answer count as right.
                    if (quizReportExercise.answer.Contains(quizReportExerciseOption.Option))
                    {
                        quizReportExerciseOption.IsAnswer = true;
                    }
                    quizReportExerciseOption.Answer = studentAndAnswer.FindAll(d => d.exerciseid == quizReportExercise.id && d.answer.Contains(quizReportExerciseOption.Option)).Count;
                    quizReportExercise.quizReportExerciseOption.Add(quizReportExerciseOption);
                }
                quizReportExerciseAnswerCount = studentAndAnswer.FindAll(d => d.exerciseid == quizReportExercise.id && d.answer == quizReportExercise.answer).Count;
            }
            else if (questionType == Model.Enum.Enum_QuestionType.判断题)
            {
                // True or false: two options come from CheckAnswer[1] and [2] and are counted from
                // answers "1" and "2". Any correct answer other than "1" marks the second option.
                quizReportExercise.quizReportExerciseOption.Add(new QuizReportExerciseOption { Option = new Business.ExerciseBus().CheckAnswer[1], AnswerCount = studentAnswerCount });
                quizReportExercise.quizReportExerciseOption.Add(new QuizReportExerciseOption { Option = new Business.ExerciseBus().CheckAnswer[2], AnswerCount = studentAnswerCount });
                quizReportExercise.quizReportExerciseOption[0].Answer = studentAndAnswer.FindAll(d => d.exerciseid == quizReportExercise.id && d.answer == "1").Count;
                quizReportExercise.quizReportExerciseOption[1].Answer = studentAndAnswer.FindAll(d => d.exerciseid == quizReportExercise.id && d.answer == "2").Count;
                if (quizReportExercise.answer == "1")
                {
                    quizReportExercise.quizReportExerciseOption[0].IsAnswer = true;
                    quizReportExerciseAnswerCount = quizReportExercise.quizReportExerciseOption[0].Answer;
                }
                else
                {
                    quizReportExercise.quizReportExerciseOption[1].IsAnswer = true;
                    quizReportExerciseAnswerCount = quizReportExercise.quizReportExerciseOption[1].Answer;
                }
            }
            // The rate is the rounded percentage answered right: 3 right out of 4 answers gives
            // 75, and 2 of 3 gives 67. A right count of 0 gives 0 without dividing. Question types
            // other than the three above add no options and also get 0.
            quizReportExercise.CorrectRate = quizReportExerciseAnswerCount == 0 ? 0 : Math.Round((quizReportExerciseAnswerCount / studentAnswerCount) * 100);
        }

        /// <summary>
        /// јУФЎ
        /// </summary>
        /// <param name="id"></param>
        /// <param name="isparent"></param>
        /// <returns></returns>
        public string GetExercisetopic(string id, string isparent)
        {
            // id must be a numeric string for Convert.ToInt32.
            var exerciseListModel = new Business.ExerciseBus().GetExerciseListModel(Convert.ToInt32(id));
            string replaceImgUrlToLocalPath = "";
            if (exerciseListModel != null)
            {
                // isparent "0" selects the parent's topic and id; any other value selects the
                // exercise's own. Either way, image references go through ReplaceImgUrlToLocalPath
                // with the exam id and the courses path. An id with no matching exercise returns
                // an empty string.
                if (isparent == "0")
                {
                    replaceImgUrlToLocalPath = CommHelp.ReplaceImgUrlToLocalPath(exerciseListModel.parent_id.ToString(), exerciseListModel.parent_topic_html, exerciseListModel.examid.ToString(), Model.SysInfo.CoursesPath);
                }
                else
                {
                    replaceImgUrlToLocalPath = CommHelp.ReplaceImgUrlToLocalPath(exerciseListModel.id.ToString(), exerciseListModel.topic, exerciseListModel.examid.ToString(), Model.SysInfo.CoursesPath);
                }
            }
            return replaceImgUrlToLocalPath;
        }

        /// <summary>
        /// ‘я–– œ÷–“‘жюflash
        /// </summary>
        /// <param name="log"></param>
        public void Log(string log)
        {
            // The browser's IE version is appended to each logged message.
            Business.SysLog.Log(Model.SysInfo.ID, CommHelp.GetTime(), "QuziReportHtmlLog", log + webBrowser1.GetIEVersion());
        }

        /// <summary>
        /// јжc
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        public void PaintQuizReport(int width, int height)
        {
            this.Width = width;
            this.Height = height;
            this.Location = new System.Drawing.Point(0, 0);
            // initWidth runs after the new size is set, so the page lays out for the new width.
            this.webBrowser1.InvokeScript("initWidth");
        }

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
            this.btn_close = new System.Windows.Forms.ImageButton();
            this.webBrowser1 = new WebBrowserEx();
            ((System.ComponentModel.ISupportInitialize)(this.btn_close)).BeginInit();
            this.SuspendLayout();
            // 
            // btn_close
            // 
            this.btn_close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_close.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btn_close.DownImage = null;
            this.btn_close.EnabledImage = null;
            this.btn_close.HoverImage = null;
            this.btn_close.Location = new System.Drawing.Point(695, 9);
            this.btn_close.Name = "btn_close";
            this.btn_close.NormalImage = global::TeacherTerminal.Properties.Resources.button_close_down;
            this.btn_close.Size = new System.Drawing.Size(41, 34);
            this.btn_close.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btn_close.TabIndex = 7;
            this.btn_close.TabStop = false;
            this.btn_close.Click += new System.EventHandler(this.btn_close_Click);
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.Location = new System.Drawing.Point(0, 0);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(758, 578);
            this.webBrowser1.TabIndex = 0;
            this.webBrowser1.WebBrowserShortcutsEnabled = false;
            this.webBrowser1.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser1_DocumentCompleted);
            // 
            // QuizReportControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.btn_close);
            this.Controls.Add(this.webBrowser1);
            this.Name = "QuizReportControl";
            this.Size = new System.Drawing.Size(758, 578);
            ((System.ComponentModel.ISupportInitialize)(this.btn_close)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
