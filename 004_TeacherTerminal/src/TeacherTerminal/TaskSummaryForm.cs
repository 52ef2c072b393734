/*
 * Shows how one task went. On Load it asks TaskSummaryBus for the task's summary and fills the
 * left list with finished and then unfinished student ids. For each exercise id from
 * TaskExerciseBus, it loads the exercise, attaches the unanswered students and score bars from
 * TaskAnswerDetailBus, and adds one row to the right list. Nothing is fetched until the form
 * loads, and a null summary ends the load before any question is listed. The ITorteNix members do
 * nothing or report the window handle and form name.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Business;
using Comm;
using Model.Task;

namespace TeacherTerminal
{
    /// <summary>
    /// 任务讲解：任务的完成与未完成学生，以及每道题的未答学生和评分分布
    /// </summary>
    public class TaskSummaryForm : Form, ITorteNix
    {
        /// <summary>
        /// Convert.ToInt32 in the constructor throws FormatException for a non-numeric string and
        /// gives 0 for null, so a bad id fails before the window is shown.
        /// </summary>
        private readonly int taskId;
        private readonly Label lblSummary = new Label { Dock = DockStyle.Top, Height = 30, TextAlign = ContentAlignment.MiddleLeft };
        private readonly ListView listViewStudent = new ListView { Dock = DockStyle.Left, Width = 260, View = View.Details, FullRowSelect = true };
        private readonly ListView listViewQuestion = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };

        public TaskSummaryForm(string taskId)
        {
            this.taskId = Convert.ToInt32(taskId);
            Text = "任务讲解";
            Size = new Size(900, 560);
            StartPosition = FormStartPosition.CenterScreen;
            listViewStudent.Columns.Add("学号", 90);
            listViewStudent.Columns.Add("状态", 150);
            listViewQuestion.Columns.Add("题号", 70);
            listViewQuestion.Columns.Add("题目", 260);
            listViewQuestion.Columns.Add("答案", 80);
            listViewQuestion.Columns.Add("未答学生", 150);
            listViewQuestion.Columns.Add("评分分布", 200);
            // The fill list is added first because WinForms docks the last-added control first.
            // The label claims the top 30 pixels, the student list the left 260, and the question
            // list fills what remains.
            Controls.Add(listViewQuestion);
            Controls.Add(listViewStudent);
            Controls.Add(lblSummary);
            // Loading is deferred to Load, so the handle exists and any exception from the data
            // calls is raised while the form is being shown.
            Load += TaskSummaryForm_Load;
        }

        private void TaskSummaryForm_Load(object sender, EventArgs e)
        {
            TaskSummary summary = TaskSummaryBus.GetTaskSummaryModel(taskId);
            if (summary == null)
            {
                lblSummary.Text = "没有本任务的完成情况，请先下载任务";
                return;
            }
            // With finished 18 and total 30 the label reads "完成 18 / 30 人". The lists below are
            // not checked against these counts.
            lblSummary.Text = string.Format("完成 {0} / {1} 人", summary.finished, summary.total);
            foreach (string id in summary.finished_list)
            {
                listViewStudent.Items.Add(new ListViewItem(new[] { id, "已完成" }));
            }
            // Unfinished ids are appended after all finished ones, so the list groups by status
            // rather than by id. An id present in both lists appears twice.
            foreach (string id in summary.unfinished_list)
            {
                listViewStudent.Items.Add(new ListViewItem(new[] { id, "未完成" }));
            }

            TaskExerciseBus exerciseBus = new TaskExerciseBus();
            TaskAnswerDetailBus answerBus = new TaskAnswerDetailBus();
            // Each exercise costs three lookups: the exercise, its unanswered students and its
            // score bars. The exercise is assumed non-null, since its fields are set right away.
            foreach (int id in exerciseBus.GetTaskExerciseId_list(taskId))
            {
                TaskExercise exercise = exerciseBus.GetTaskExercise(id, taskId);
                exercise.UnAnsweredStudentList = answerBus.getUnAnsweredStudentByTask(id, taskId);
                exercise.ScoreGroupBar = TaskAnswerDetailBus.getSubjectiveQuestionStatistical(id, taskId);
                // Columns follow the headers: id, topic passed through CommHelp.StripHtmlTag,
                // answer, comma-joined student names, and space-joined bars. A bar titled A with 5
                // of 30 students selected shows as "A:5/30".
                listViewQuestion.Items.Add(new ListViewItem(new[]
                {
                    id.ToString(),
                    CommHelp.StripHtmlTag(exercise.topic),
                    exercise.answer,
                    string.Join(",", exercise.UnAnsweredStudentList.Select(s => s.studentname)),
                    string.Join(" ", exercise.ScoreGroupBar.Select(b => b.BarTitle + ":" + b.SelectedStudentAmount + "/" + b.TotalStudentAmount))
                }));
            }
        }

        // 讲解窗口不接收答题器事件
        public void CreateVote()
        {
        }

        /// <summary>
        /// Left empty like CreateVote.
        /// </summary>
        public void RemoveVote()
        {
        }

        public string IDNUM()
        {
            // Reading Handle creates the window handle if it does not exist yet, so the value is
            // stable only for the form's current handle.
            return Handle.ToString();
        }

        public string GetFormName()
        {
            // The constructor never sets Name, so this returns whatever a caller assigned, or an
            // empty string by default.
            return Name;
        }
    }
}
