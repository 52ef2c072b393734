/*
 * Tests the exercise session and the answer upload for course 92 in class 6 of the teacher with ID
 * 8, plus a fill-in question in course 90. Lesson syncs from the platform, binds two keypads
 * locally, stores question 521 and clears earlier answers, so each test starts with no answer
 * records for that course. OpenExercises registers the exercise window in the home window's form
 * table and makes it active, which is how presses sent to the base station port reach it. Answers
 * are then read back from the answer history store. The report, statistics and upload tests build
 * their results from that same store.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Business;
using Comm;
using Model;
using Model.Report;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TeacherTerminal.Comm.Report;
using Xunit;
using static TeacherTerminal.Tests.UiHelp;

namespace TeacherTerminal.Tests
{
    /// <summary>
    /// The exercise session and the upload of its answers: course 92 (question 521, single choice
    /// D; 李老师's class 6), keypads 51 and 52 bound locally to students 3001 and 3002.
    /// </summary>
    public class ExerciseTests
    {
        /// <summary>
        /// The class is read from local storage after the bindings and question are stored, so it
        /// reflects them.
        /// </summary>
        private static CoursesModel Lesson(out ClassListModel teacherClass)
        {
            SysInfo.ID = "8";
            ClassExamBus bus = new ClassExamBus();
            bus.syncTeacherClassesAndStudents();
            bus.UpdateExamList();
            StudentsBus.BindStudent("3001", "陈一", "6", "51", "teacher2");
            StudentsBus.BindStudent("3002", "林二", "6", "52", "teacher2");
            List<ParameterObj> list = new List<ParameterObj> { new ParameterObj { Key = "exerciseId", Value = "521" } };
            new ExerciseBus().Add(JObject.Parse(new HttpRequestHelp(list).RequestWithBytesPostData(APIUrl.ListQuestions)), 92, 6);
            // Note the argument order: class first, then course; clearing here makes every count
            // in a test come from that test's own presses.
            ExerciseHistoryBus.deleteHistory(6, 92);
            teacherClass = bus.GetTeacherClassesFromLocal("8").Single(c => c.ClassID == "6");
            return bus.GetClassCourse("6", bus.GetExamList("8")).Single(c => c.CourseID == "92");
        }

        /// <summary>
        /// A fresh lesson in which 3001 pressed A then D, and 3002 pressed B, as the window stores them.
        /// </summary>
        private static void StoreAnswers()
        {
            ClassListModel teacherClass;
            Lesson(out teacherClass);
            // The argument after the answer is the time taken. Student 3001's second record, D in
            // 4, is the one the report and upload must use, and 3002's B took 5.
            ExerciseHistoryBus.AddExerciseHistory("92", "521", "3001", "A", "3", "6", 0, "0");
            ExerciseHistoryBus.AddExerciseHistory("92", "521", "3001", "D", "4", "6", 0, "0");
            ExerciseHistoryBus.AddExerciseHistory("92", "521", "3002", "B", "5", "6", 0, "0");
        }

        /// <summary>
        /// The lesson's exercise window, active and taking keypad answers, as the lesson window opens it.
        /// </summary>
        private static ExerciseWindow OpenExercises(HomeForm home, Form lesson, ClassListModel teacherClass, CoursesModel course)
        {
            // The upload model for the course and class is built before the window and handed to
            // it.
            ExerciseWindow window = new ExerciseWindow(teacherClass, course, ClassExamBus.CreateUploadExamModel(course.CourseID, course.ClassID));
            // Registering under IDNUM and then calling ActiveChanged makes the home window forward
            // keypad presses to this window.
            home.TorteNixForms.Add(window.IDNUM(), window);
            window.Show(lesson);
            home.ActiveChanged(window.IDNUM());
            // Presses are sent only once the private flag isDetailSDKConnCho is true, which the
            // test takes as the window being ready to receive them.
            WaitFor(() => Field<bool>(window, "isDetailSDKConnCho"));
            return window;
        }

        [Fact]
        public void KeypadAnswersAreShownStoredAndStoppedByTheRemote()
        {
            ClassListModel teacherClass;
            CoursesModel course = Lesson(out teacherClass);
            HomeForm home = OpenHome();
            using (Form lesson = new Form())
            {
                try
                {
                    ExerciseWindow window = OpenExercises(home, lesson, teacherClass, course);
                    ListView list = Field<ListView>(window, "listViewStudent");

                    // Each line is "key <keypad> <answer> <time>". Keypad 52 answers twice, and
                    // keypad 53 belongs to no bound student, so it adds no row.
                    Press("key 51 D 3", "key 52 A 4", "key 52 B 5", "key 53 C 1");
                    // Waiting on 3002's time of 5 confirms the later press replaced the earlier
                    // one.
                    WaitFor(() => Cell(list, "3002", 4) == "5");
                    // While answering is open, column 3 shows "已回答" instead of the choice, and
                    // column 4 shows the time of the latest press.
                    Assert.Equal("已回答", Cell(list, "3001", 3));
                    Assert.Equal("3", Cell(list, "3001", 4));

                    // A press from the teacher's remote; the test expects it to close answering
                    // and show each student's choice in column 3.
                    Press("chair 1 5");
                    WaitFor(() => Cell(list, "3002", 3) == "B");
                    Assert.Equal("D", Cell(list, "3001", 3));
                    // answering is closed: a later press changes nothing
                    Press("key 51 A 9");
                    // The condition is never true, so this just pumps messages for 500 ms, giving
                    // the late press time to arrive.
                    WaitFor(() => false, 500);
                    Assert.Equal("D", Cell(list, "3001", 3));
                    // The window is disposed before CloseHome, which also closes the base station
                    // connection.
                    window.Dispose();
                }
                finally
                {
                    CloseHome(home);
                }
            }

            // One record per student, the last answer before closing: 3002's A was replaced by B,
            // and 3001's press of A after closing is absent.
            List<ExerciseHistoryModel> answers = ExerciseHistoryBus.getStudentAndAnswer("92", "6");
            Assert.Equal(new[] { "3001:D", "3002:B" }, answers.Select(a => a.studentid + ":" + a.answer).OrderBy(a => a));
        }

        [Fact]
        public void FillInQuestionPickedInTheFilterTakesNoKeypadAnswers()
        {
            // course 90 in 王老师's class 3, where keypad 12 is student 1001's; 504 is a fill-in question
            SysInfo.ID = "7";
            ClassExamBus bus = new ClassExamBus();
            bus.syncTeacherClassesAndStudents();
            bus.UpdateExamList();
            // Questions 501 and 504 are both stored for course 90 in class 3, so the filter has a
            // choice.
            foreach (string id in new[] { "501", "504" })
            {
                List<ParameterObj> list = new List<ParameterObj> { new ParameterObj { Key = "exerciseId", Value = id } };
                new ExerciseBus().Add(JObject.Parse(new HttpRequestHelp(list).RequestWithBytesPostData(APIUrl.ListQuestions)), 90, 3);
            }
            // Clears class 3, course 90, so the final Assert.Empty sees only this test's records.
            ExerciseHistoryBus.deleteHistory(3, 90);
            ClassListModel teacherClass = bus.GetTeacherClassesFromLocal("7").Single(c => c.ClassID == "3");
            CoursesModel course = bus.GetClassCourse("3", bus.GetExamList("7")).Single(c => c.CourseID == "90");
            HomeForm home = OpenHome();
            using (Form lesson = new Form())
            {
                try
                {
                    ExerciseWindow window = OpenExercises(home, lesson, teacherClass, course);

                    // A timer on the UI thread sets 504 on any open SelectWindow and closes it, so
                    // the dialog opened by btnSelect_Click is answered without a user.
                    using (Timer pick = new Timer { Interval = 200 })
                    {
                        pick.Tick += (s, e) => Application.OpenForms.OfType<SelectWindow>().ToList().ForEach(f => { f.exerciseID = "504"; f.Close(); });
                        pick.Start();
                        Call(window, "btnSelect_Click", Field<Control>(window, "btnSelect1"), EventArgs.Empty);
                    }
                    // Keypad 12 presses A after 504 is picked; the test expects an empty answer
                    // cell and no stored record.
                    Press("key 12 A 3");
                    WaitFor(() => false, 500);
                    Assert.Equal("", Cell(Field<ListView>(window, "listViewStudent"), "1001", 3));
                    window.Dispose();
                }
                finally
                {
                    CloseHome(home);
                }
            }
            Assert.Empty(ExerciseHistoryBus.getStudentAndAnswer("90", "3"));
        }

        [Fact]
        public void StatisticsOfAQuestionNobodyAnsweredShowNoAnswers()
        {
            // An empty result list models a question nobody answered.
            EResultModelCollection none = new EResultModelCollection("521", CommHelp.GetTime(), "", "") { result = new List<EResultModel>() };
            // Types 1, 2 and 3 go through all three statistics builders; with zero answers each
            // must show a 0% rate or bar.
            foreach (int type in new[] { 1, 2, 3 })
            {
                ExerciseListModel question = new ExerciseListModel(521) { question_type = type, answer_num = 4, answer = "1", classid = 6 };
                // QuestionFactory picks the question class from question_type.
                Assert.Contains("正确率：0%", Business.Question.QuestionFactory.GetQuestion(question).getResultStatisticsHtml(none));
                Assert.Contains("width: 0%", new ExerciseBus().ExerciseStatistics(none, question, false));
                Assert.Contains("正确率：0%", new ExerciseBus().getTrueOrFalseStatisticsHtml(none, question));
            }
        }

        [Fact]
        public void ReportCountsEachStudentsLastAnswer()
        {
            StoreAnswers();

            // Mirrors question 521: answer D among 4 options.
            QuizReportExercise exercise = new QuizReportExercise { id = 521, answer = "D", answer_num = 4, question_type = "1" };
            new QuizReportControl().AddExerciseOption(exercise, ExerciseHistoryBus.getStudentAndAnswer("92", "6"));

            // Counts per option A to D: 3001's earlier A is replaced by D, so A 0, B 1 (3002), C
            // 0, D 1; one correct of two gives a rate of 50.
            Assert.Equal(new[] { 0, 1, 0, 1 }, exercise.quizReportExerciseOption.Select(o => o.Answer));
            Assert.True(exercise.quizReportExerciseOption.Single(o => o.Option == "D").IsAnswer);
            Assert.Equal(50, exercise.CorrectRate);
        }

        [Fact]
        public void UploadSendsTheLastAnswersAndMarksThemUploaded()
        {
            StoreAnswers();
            // GetUnUploadResultList is read for teacher 8, and the course must appear before the
            // upload.
            Assert.Contains(ExerciseHistoryBus.GetUnUploadResultList("8"), h => h.examid == 92 && h.classid == 6);

            ExamModel exam = ClassExamBus.CreateUploadExamModel("92", "6");
            // The model holds one entry per question, and course 92 has only 521.
            EResultModelCollection question = exam.data.Single();
            Assert.Equal("521", question.id);
            Assert.Equal(new[] { "3001:D:4", "3002:B:5" }, question.result.Select(r => r.id + ":" + r.answer + ":" + r.duration).OrderBy(r => r));
            // right counts the students who answered correctly, 1 of 2, giving "50%".
            Assert.Equal("1", question.right);
            Assert.Equal("50%", question.correctrate);

            // The exam is serialized to JSON, URL-encoded and posted as the json parameter; a stat
            // of "0" in the reply is taken as success.
            List<ParameterObj> list = new List<ParameterObj> { new ParameterObj { Key = "json", Value = CommHelp.UrlEncode(JsonConvert.SerializeObject(exam)) } };
            Assert.Equal("0", JObject.Parse(new HttpRequestHelp(list).RequestWithBytesPostData(APIUrl.UploadCAnswer))["stat"].ToString());
            // After a successful post the course and its history records are marked;
            // hasUnUploadResult below takes class first, then course.
            Assert.True(ClassExamBus.updateAllExerciseHistory("92", "6"));
            ExerciseHistoryBus.UpdateExerciseHistorysUploaded("92", "6");

            Assert.False(ExerciseHistoryBus.hasUnUploadResult("6", "92"));
            // isUsed is expected to report the course as used once its answers have been uploaded.
            Assert.True(ExamListBus.isUsed("92", "6"));
        }
    }
}
