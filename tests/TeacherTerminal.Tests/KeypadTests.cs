/*
 * Tests keypad sign-in and binding for class 5 of teacher 7, and paging a slideshow with the
 * teacher's remote. OpenHome opens the base station connection. Presses written to its port go
 * only to the window registered in the home window's form table and made active with
 * ActiveChanged. After binding, the test reads the binding locally, syncs again and checks it is
 * still there.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Business;
using Model;
using Model.Enum;
using AxDSOFramer;
using Xunit;
using static TeacherTerminal.Tests.UiHelp;

namespace TeacherTerminal.Tests
{
    /// <summary>
    /// Keypad binding: the home window opens the base station (stand-in, fed over its port) and hands
    /// the presses to the active binding window; the bindings go to the platform and come back. The
    /// teacher's remote pages the active slideshow.
    /// </summary>
    public class KeypadTests
    {
        [Fact]
        public void SignInReachesOnlyTheActiveBindingWindowAndBindingComesBackFromThePlatform()
        {
            SysInfo.ID = "7";
            SysInfo.UserName = "teacher1";
            new ClassExamBus().syncTeacherClassesAndStudents();
            HomeForm home = OpenHome();
            // The base station must be connected before windows are registered, or no press would
            // reach them.
            Assert.Equal(Enum_TorteNixConnState.已连接, home.TorteNixConnState);
            try
            {
                DeviceBindWindow window = new DeviceBindWindow("5");
                home.TorteNixForms.Add(window.IDNUM(), window);
                window.Show();
                home.ActiveChanged(window.IDNUM());
                ListView list = Field<ListView>(window, "listView_student");

                Call(window, "btn_sign_Click", null, EventArgs.Empty);
                // Starting sign-in sets every student's status column to "等待".
                Assert.All(list.Items.Cast<ListViewItem>(), i => Assert.Equal("等待", i.SubItems[2].Text));
                // Each line is "key <keypad> <student ID>": 41 signs in 2001, 42 and 43 both send
                // 2002, so the second is a repeat, and 9999 matches no student.
                Press("key 41 2001", "key 42 2002", "key 43 2002", "key 44 9999");
                WaitFor(() => Cell(list, "2002", 2) == "重复签到");
                Assert.Equal("签到", Cell(list, "2001", 2));
                Assert.Equal("重复签到", Cell(list, "2002", 2));
                Assert.Equal("等待", Cell(list, "2003", 2));
                // 2001's row is now below 20011's: a second 2001 is a repeat, not 20011
                Press("key 45 2001");
                WaitFor(() => Cell(list, "2001", 2) == "重复签到");
                Assert.Equal("重复签到", Cell(list, "2001", 2));
                // Matching uses the whole student ID, so 20011's row is left untouched.
                Assert.Equal("等待", Cell(list, "20011", 2));

                // Binding shows message boxes, closed by the helper; afterwards the window must be
                // closed or hidden.
                AnsweringMessageBoxes(() => Call(window, "btn_binding_Click", null, EventArgs.Empty));
                Assert.True(window.IsDisposed || !window.Visible);
            }
            finally
            {
                CloseHome(home);
            }

            // Keypad 41, the one that signed in 2001, is expected as that student's binding.
            Dictionary<string, string> bound = StudentsBus.getBindStudentsOfClass(5).ToDictionary(s => s.StudentID, s => s.hid);
            Assert.Equal("41", bound["2001"]);
            // A second sync reads the classes from the platform again; 41 still bound afterwards
            // shows the binding was sent there.
            new ClassExamBus().syncTeacherClassesAndStudents();
            Assert.Equal("41", StudentsBus.getBindStudentsOfClass(5).Single(s => s.StudentID == "2001").hid);
        }

        [Fact]
        public void TeachersRemoteTurnsTheActiveSlideshowForwardAndBack()
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "slides.ppt");
            // The slideshow file is written with placeholder content before the window opens it.
            File.WriteAllText(file, "x");
            HomeForm home = OpenHome();
            try
            {
                using (PlayPPTWindow slideshow = new PlayPPTWindow(file))
                {
                    home.TorteNixForms.Add(slideshow.IDNUM(), slideshow);
                    slideshow.Show();
                    AxFramerControl framer = Field<AxFramerControl>(slideshow, "axFramerControl1");
                    // the start timer's F5 goes back to the first page
                    WaitFor(() => false, 1000);
                    // The slideshow is made active only after the start wait, so the remote
                    // presses reach it.
                    home.ActiveChanged(slideshow.IDNUM());

                    // "chair 1 8" pages forward, so two presses move from page 1 to 3; "chair 1 2"
                    // then pages back to 2.
                    Press("chair 1 8", "chair 1 8");
                    WaitFor(() => framer.Page == 3);
                    Assert.Equal(3, framer.Page);
                    Press("chair 1 2");
                    WaitFor(() => framer.Page == 2);
                    Assert.Equal(2, framer.Page);
                }
            }
            finally
            {
                CloseHome(home);
            }
        }
    }
}
