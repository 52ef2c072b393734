/*
 * Tests online and offline login, the version check at start, the home window's sync of classes,
 * students and courses, a teacher with no classes, course order in the list, and the log upload on
 * exit. Some tests drive real windows and wait for their background work by pumping messages.
 * Others call the business classes the windows call. Tests set SysInfo before calling the sync,
 * since the sync reads the current teacher from it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Business;
using Comm;
using Model;
using Xunit;
using static TeacherTerminal.Tests.UiHelp;

namespace TeacherTerminal.Tests
{
    /// <summary>
    /// Login and home window jobs through the business calls the windows make, against the platform stand-in.
    /// </summary>
    public class HomeTests
    {
        [Fact]
        public void OnlineLoginFillsSysInfoAndStoresTheTeacherOnlyWithTheRightPassword()
        {
            // A stored row with ID 0 for teacher2 lets the test check that a failed login leaves
            // it unchanged.
            new TeacherBus().AddTeacher("teacher2", "0", "stored earlier");
            SysInfo.ID = "";
            SysInfo.TeacherName = "";
            // Kept so the test can tell when a successful login has created a new home window.
            HomeForm before = HomeForm.MainFormObject;
            using (LoginForm login = new LoginForm())
            {
                try
                {
                    // a handle for the login thread to report back to, without the form's Load
                    IntPtr handle = login.Handle;
                    Control button = Field<Control>(login, "btnLogin");
                    // Message boxes from the failed login are closed by the helper's timer, so the
                    // clicks do not wait on a user.
                    AnsweringMessageBoxes(() =>
                    {
                        Field<TextBox>(login, "txtName").Text = "teacher2";
                        // With this password the login fails; waiting for the button to be enabled
                        // again marks the end of the attempt, and nothing may be written.
                        Field<TextBox>(login, "txtPwd").Text = "123456";
                        Call(login, "btnLogin_Click", null, EventArgs.Empty);
                        WaitFor(() => button.Enabled);
                        Assert.Equal("", SysInfo.ID);
                        Assert.Equal("", SysInfo.TeacherName);
                        Assert.Equal(0, new TeacherBus().GetTeacherByUserName("teacher2").id);

                        // With this password the login succeeds; the wait ends once a new
                        // MainFormObject exists and its class box is filled, for up to 10 seconds.
                        Field<TextBox>(login, "txtPwd").Text = "654321";
                        Call(login, "btnLogin_Click", null, EventArgs.Empty);
                        WaitFor(() => HomeForm.MainFormObject != before && HomeForm.MainFormObject.comboBoxClass.Items.Count > 0, 10000);
                    });
                    Assert.Equal("8", SysInfo.ID);
                    Assert.Equal("李老师", SysInfo.TeacherName);
                    Teachers stored = new TeacherBus().GetTeacherByUserName("teacher2");
                    Assert.Equal(8, stored.id);
                    Assert.Equal("李老师", stored.TeacherName);
                }
                finally
                {
                    // Only a home window this test created is closed.
                    if (HomeForm.MainFormObject != before)
                    {
                        CloseHome(HomeForm.MainFormObject);
                    }
                }
            }
        }

        [Fact]
        public void VersionCheckAtStartIsTrueOnlyWhenThePlatformIsNewer()
        {
            // The local version lives in update.config beside the test binaries; its text is
            // restored in finally whatever the asserts do.
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "update.config");
            string local = File.ReadAllText(file);
            try
            {
                Assert.False(HttpRequestHelp.IsHaveNewVersion());

                XmlDocument older = new XmlDocument();
                older.Load(file);
                // Lowering the local version to 0.9 makes the platform's version count as newer.
                older.DocumentElement.SetAttribute("version", "0.9");
                older.Save(file);
                Assert.True(HttpRequestHelp.IsHaveNewVersion());

                // versions compare part by part
                older.DocumentElement.SetAttribute("version", "1.0.1");
                older.Save(file);
                Assert.False(HttpRequestHelp.IsHaveNewVersion());
                // an unreachable manifest is no compulsory update
                older.DocumentElement.SetAttribute("manifestUri", "http://127.0.0.1:1/update/manifest.xml");
                older.Save(file);
                Assert.False(NewVersionCheck.isCompulsory());
            }
            finally
            {
                File.WriteAllText(file, local);
            }
        }

        [Fact]
        public void OfflineLoginFindsTheTeacherStoredAtAnEarlierLogin()
        {
            // The same teacher is stored twice, as two logins would; the lookup must still return
            // one teacher with ID 41.
            new TeacherBus().AddTeacher("offline-user", "41", "赵老师");
            new TeacherBus().AddTeacher("offline-user", "41", "赵老师");

            Teachers teacher = new TeacherBus().GetTeacherByUserName("offline-user");
            Assert.Equal(41, teacher.id);
            Assert.Equal("赵老师", teacher.TeacherName);
            // An unknown user name gives null.
            Assert.Null(new TeacherBus().GetTeacherByUserName("nobody"));
        }

        [Fact]
        public void HomeSyncStoresClassesStudentsAndOneCourseRowPerClass()
        {
            SysInfo.ID = "7";
            ClassExamBus bus = new ClassExamBus();
            bus.syncTeacherClassesAndStudents();
            bus.UpdateExamList();

            List<ClassListModel> classes = bus.GetTeacherClassesFromLocal("7");
            // Classes come back in order 3, 5, and the first class belongs to teacher 7 with
            // students 1001 to 1005.
            Assert.Equal(new[] { "3", "5" }, classes.Select(c => c.ClassID));
            Assert.Equal(7, classes[0].teacherid);
            Assert.Equal(new[] { "1001", "1002", "1003", "1004", "1005" }, classes[0].StudentCollection.Select(s => s.StudentID));

            List<CoursesModel> courses = bus.GetClassCourse("5", bus.GetExamList("7"));
            // Sorted because only the set of course IDs matters here, not row order.
            Assert.Equal(new[] { "90", "91" }, courses.Select(c => c.CourseID).OrderBy(id => id));
            Assert.All(courses, c => Assert.Equal("5", c.ClassID));
            Assert.Equal(3, courses.Single(c => c.CourseID == "90").CourseWareList.Count);
            // DidClasses is a comma-separated list of class IDs; course 91 includes class 5.
            Assert.Contains("5", courses.Single(c => c.CourseID == "91").DidClasses.Split(','));
        }

        [Fact]
        public void HomeOfATeacherWithNoClassGivesTheControlsBack()
        {
            // A teacher ID with no classes: the home window must still finish loading, re-enable
            // refresh and hide the loading image within 10 seconds.
            SysInfo.ID = "999";
            HomeForm home = new HomeForm(0);
            try
            {
                home.Show();
                Control refresh = home.cbUpdateOffline;
                WaitFor(() => refresh.Enabled, 10000);
                Assert.True(refresh.Enabled);
                Assert.False(Field<Control>(home, "pbLoading").Visible);
            }
            finally
            {
                CloseHome(home);
            }
        }

        [Fact]
        public void CourseTaughtOnlyInAClassWithALongerIdStaysFirstAndOpen()
        {
            HomeForm home = new HomeForm(0);
            try
            {
                // Course 91 names class "15" in the field course 90 leaves empty; the test expects
                // 91 to keep its place ahead of 90 in class 5's list.
                ListCourses(home, new List<CoursesModel> {
                    new CoursesModel("91", "口算练习", "5", "1", "511", new List<CourseWareModel>(), false, "15", "", "7"),
                    new CoursesModel("90", "20以内的加法", "5", "1", "501", new List<CourseWareModel>(), false, "", "", "7") });

                Assert.Equal(new[] { "91", "90" }, home.listViewCourse.Items.Cast<ListViewItem>().Select(i => i.Text));
            }
            finally
            {
                home.Dispose();
            }
        }

        [Fact]
        public void ExitUploadsTheUnsyncedErrorLogsAndMarksThem()
        {
            // A unique message, so the check below matches only this test's log entry.
            string message = "exit log " + Guid.NewGuid();
            SysLog.Log("7", CommHelp.GetTime(), "HomeTests", message);

            // After shutdown the entry must no longer be among the unsynced logs.
            Assert.True(new AppShutdown().shutdown());

            Assert.DoesNotContain(SysLog.getUnsyncLogs(), l => l.content.EndsWith(message));
        }
    }
}
