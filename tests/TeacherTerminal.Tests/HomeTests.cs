using System;
using System.Collections.Generic;
using System.Linq;
using Business;
using Comm;
using Model;
using Xunit;

namespace TeacherTerminal.Tests
{
    /// <summary>
    /// Login and home window jobs through the business calls the windows make, against the platform stand-in.
    /// </summary>
    public class HomeTests
    {
        [Fact]
        public void OfflineLoginFindsTheTeacherStoredAtAnEarlierLogin()
        {
            new TeacherBus().AddTeacher("offline-user", "41", "赵老师");
            new TeacherBus().AddTeacher("offline-user", "41", "赵老师");

            Teachers teacher = new TeacherBus().GetTeacherByUserName("offline-user");
            Assert.Equal(41, teacher.id);
            Assert.Equal("赵老师", teacher.TeacherName);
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
            Assert.Equal(new[] { "3", "5" }, classes.Select(c => c.ClassID));
            Assert.Equal(7, classes[0].teacherid);
            Assert.Equal(new[] { "1001", "1002", "1003", "1004", "1005" }, classes[0].StudentCollection.Select(s => s.StudentID));

            List<CoursesModel> courses = bus.GetClassCourse("5", bus.GetExamList("7"));
            Assert.Equal(new[] { "90", "91" }, courses.Select(c => c.CourseID).OrderBy(id => id));
            Assert.All(courses, c => Assert.Equal("5", c.ClassID));
            Assert.Equal(3, courses.Single(c => c.CourseID == "90").CourseWareList.Count);
            Assert.Contains("5", courses.Single(c => c.CourseID == "91").DidClasses.Split(','));
        }

        [Fact]
        public void ExitUploadsTheUnsyncedErrorLogsAndMarksThem()
        {
            string message = "exit log " + Guid.NewGuid();
            SysLog.Log("7", CommHelp.GetTime(), "HomeTests", message);

            Assert.True(new AppShutdonw().shutdown());

            Assert.DoesNotContain(SysLog.getUnsyncLogs(), l => l.content.EndsWith(message));
        }
    }
}
