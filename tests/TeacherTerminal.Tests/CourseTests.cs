/*
 * Tests the course list for classes 3 and 5 of the teacher with ID 7: downloading a course's
 * questions, marking and clearing courseware state, a courseware download with one failing file,
 * the question preview, and the lesson window's lists. Each test first fills local storage through
 * ClassCourses, so later lookups by class and course ID read what that sync stored. Questions are
 * fetched one exercise at a time and stored under course and class. The offline flag and the
 * answer records are then checked through the same business calls the windows use, and private
 * controls are read by reflection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Business;
using Comm;
using Model;
using Newtonsoft.Json.Linq;
using Xunit;

namespace TeacherTerminal.Tests
{
    /// <summary>
    /// The course list's jobs (download, delete, preview, start a class) through the calls the
    /// home and lesson windows make, against the platform stand-in.
    /// </summary>
    public class CourseTests
    {
        /// <summary>
        /// The order matters: classes and students, then the exam list, then the course rows for
        /// one class, which getOfflineCourses returns marked with their local download state;
        /// SysInfo.ID is set first because the sync and exam list are read for that teacher.
        /// </summary>
        private static List<CoursesModel> ClassCourses(string classId)
        {
            SysInfo.ID = "7";
            ClassExamBus bus = new ClassExamBus();
            bus.syncTeacherClassesAndStudents();
            bus.UpdateExamList();
            return bus.getOfflineCourses(bus.GetClassCourse(classId, bus.GetExamList("7")));
        }

        private static void DownloadQuestions(CoursesModel course)
        {
            // Exercise_Ids is comma separated; empty pieces are skipped, so "501,,502," requests
            // only 501 and 502 and never sends an empty ID.
            foreach (string id in course.Exercise_Ids.Split(',').Where(i => i != ""))
            {
                List<ParameterObj> list = new List<ParameterObj> { new ParameterObj { Key = "exerciseId", Value = id } };
                // The reply is parsed as JSON and stored under the course and class; both IDs must
                // be numeric or Convert.ToInt32 throws.
                JObject reply = JObject.Parse(new HttpRequestHelp(list).RequestWithBytesPostData(APIUrl.ListQuestions));
                new ExerciseBus().Add(reply, Convert.ToInt32(course.CourseID), Convert.ToInt32(course.ClassID));
            }
        }

        /// <summary>
        /// GetField returns null for an unknown name, so a renamed control fails here with a
        /// NullReferenceException, and a wrong T with an InvalidCastException.
        /// </summary>
        private static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        [Fact]
        public void DownloadedQuestionsMarkTheCourseOfflineAndDeleteRemovesThemWithTheirAnswers()
        {
            // Single throws unless class 5 has exactly one row for course 90.
            CoursesModel course = ClassCourses("5").Single(c => c.CourseID == "90");
            DownloadQuestions(course);
            // Gives the delete step a stored answer to remove, from student 2001 in class 5.
            ExerciseHistoryBus.AddExerciseHistory("90", "501", "2001", "B", "3", "5", 0, "0");

            // getOfflineCourses works the flag out again, so after the questions are stored course
            // 90 is expected to count as offline.
            Assert.True(new ClassExamBus().getOfflineCourses(new List<CoursesModel> { course })[0].CourseOffline);
            // the sub-questions of 505 are stored in its place
            Assert.Equal(new[] { 501, 502, 503, 504, 506, 507 }, new ExerciseBus().GetExer(90, 5).Select(e => (int)e.id).OrderBy(i => i));

            // Questions and answer records are deleted by separate calls; each is needed for one
            // of the two assertions below.
            new ExerciseBus().Delete("5", "90");
            ExerciseHistoryBus.DeleteExerciseHistory("90", "5");

            Assert.False(new ClassExamBus().getOfflineCourses(new List<CoursesModel> { course })[0].CourseOffline);
            Assert.False(ExerciseHistoryBus.hasUnUploadResult("5", "90"));
        }

        [Fact]
        public void CoursewareDownloadedStaysSoAfterARefreshUntilDeleted()
        {
            // The check after each change syncs again, which shows the stored state outlasts a
            // refresh from the platform.
            new CourseWaresBus().setDownloaded(90, "5");
            Assert.True(ClassCourses("5").Single(c => c.CourseID == "90").CourseWareDownLoaded);

            new CourseWaresBus().setNotDownLoad(90, "5");
            Assert.False(ClassCourses("5").Single(c => c.CourseID == "90").CourseWareDownLoaded);
        }

        [Fact]
        public void CoursewareDownloadWithAFileThatFailsIsNotMarkedDownloaded()
        {
            SysInfo.CoursesPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "courses");
            CoursesModel course = ClassCourses("5").Single(c => c.CourseID == "90");
            // Clears any state left by an earlier test, so the last assertion reflects only this
            // download.
            new CourseWaresBus().setNotDownLoad(90, "5");
            CourseWareModel first = course.CourseWareList[0];
            // Copies the first courseware's remote URL with "kewen" replaced by "missing", so
            // exactly one file in the set cannot be fetched.
            course.CourseWareList.Add(new CourseWareModel("9", "90", "5", "缺.mp3", "", first.Remote.Replace("kewen", "missing"), first.Stat, "", ""));
            HomeForm home = new HomeForm(0);
            try
            {
                UiHelp.ListCourses(home, new List<CoursesModel> { course });
                // Tag 0 selects the first row of the list, as a click on that row's button would.
                UiHelp.Call(home, "DownloadOfflineFiles", new ImageButton { Tag = 0 }, EventArgs.Empty);
            }
            finally
            {
                home.Dispose();
            }

            // The files that could be fetched are still written, but no downloaded state is stored
            // for the course.
            Assert.True(File.Exists(Path.Combine(SysInfo.CoursesPath, "90", "jiafa.ppt")));
            Assert.False(new CourseWaresBus().ExistsCourseWaresStat(90, "5"));
        }

        [Fact]
        public void PreviewShowsTheStoredQuestionsWithLocalImages()
        {
            SysInfo.CoursesPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "courses");
            CoursesModel course = ClassCourses("3").Single(c => c.CourseID == "90");
            DownloadQuestions(course);

            using (PreviewWindow preview = new PreviewWindow(course))
            {
                preview.Show();
                // The preview loads its HTML into a private browser control, read here as text.
                string html = Field<TeacherTerminal.Comm.WebBrowserEx>(preview, "webBrowser1").DocumentText;
                Assert.Contains("501-", html);
                Assert.Contains("(多选题)", html);
                // Image sources must point into the local courses folder, under course 90 and
                // question 501.
                Assert.Contains(SysInfo.CoursesPath + "\\90\\501\\q501.png", html);
                Assert.DoesNotContain("http://127.0.0.1", html);
            }
        }

        [Fact]
        public void LessonWindowListsTheBoundStudentsAndTheDownloadedCoursewares()
        {
            SysInfo.CoursesPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "courses");
            CoursesModel course = ClassCourses("3").Single(c => c.CourseID == "90");
            // The flag is set and three placeholder files are written, so the lesson window lists
            // coursewares without a download.
            course.CourseWareDownLoaded = true;
            Directory.CreateDirectory(SysInfo.CoursesPath + "\\90");
            foreach (string file in new[] { "kewen.mp3", "jiafa.ppt", "shuoming.txt" })
            {
                File.WriteAllText(SysInfo.CoursesPath + "\\90\\" + file, "x");
            }
            ClassListModel teacherClass = new ClassExamBus().GetTeacherClassesFromLocal("7").Single(c => c.ClassID == "3");

            using (TeachWindow lesson = new TeachWindow(teacherClass, course))
            {
                lesson.Show();
                ListView students = Field<ListView>(lesson, "listViewStudent");
                ListView coursewares = Field<ListView>(lesson, "listViewCourseWare");
                // Only students with a non-empty hid, meaning a bound keypad, are expected, in
                // stored order.
                Assert.Equal(teacherClass.StudentCollection.Where(s => s.hid != "").Select(s => s.StudentID), students.Items.Cast<ListViewItem>().Select(i => i.Text));
                Assert.Equal(3, coursewares.Items.Count);
                // The second column of a courseware row holds its full local path.
                Assert.Equal(SysInfo.CoursesPath + "\\90\\kewen.mp3", coursewares.Items[0].SubItems[1].Text);
                Assert.NotNull(Field<object>(lesson, "mediaPlayerControl"));
            }
        }
    }
}
