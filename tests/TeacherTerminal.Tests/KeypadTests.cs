using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Business;
using Model;
using Model.Enum;
using Xunit;

namespace TeacherTerminal.Tests
{
    /// <summary>
    /// Keypad binding: the home window opens the base station (stand-in, fed over its port) and hands
    /// the presses to the active binding window; the bindings go to the platform and come back.
    /// </summary>
    public class KeypadTests
    {
        private static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }

        private static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        private static void Press(params string[] lines)
        {
            using (TcpClient client = new TcpClient("127.0.0.1", Convert.ToInt32(global::Comm.ConfigHelp.GetValue("KeypadPort"))))
            {
                byte[] data = Encoding.ASCII.GetBytes(string.Join("\n", lines) + "\n");
                client.GetStream().Write(data, 0, data.Length);
            }
        }

        private static void WaitFor(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < 5000)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        private static string Status(ListView list, string studentId)
        {
            return list.Items.Cast<ListViewItem>().Single(i => i.Text == studentId).SubItems[2].Text;
        }

        [Fact]
        public void SignInReachesOnlyTheActiveBindingWindowAndBindingComesBackFromThePlatform()
        {
            SysInfo.ID = "7";
            SysInfo.UserName = "teacher1";
            new ClassExamBus().syncTeacherClassesAndStudents();
            HomeForm home = new HomeForm(0);
            Call(home, "OpenBaseConnection");
            WaitFor(() => home.TorteNixConnState != Enum_TorteNixConnState.unknown);
            Assert.Equal(Enum_TorteNixConnState.已连接, home.TorteNixConnState);
            try
            {
                DeviceBindWindow window = new DeviceBindWindow("5");
                home.TorteNixForms.Add(window.IDNUM(), window);
                window.Show();
                home.ActiveChanged(window.IDNUM());
                ListView list = Field<ListView>(window, "listView_student");

                Call(window, "btn_sign_Click", null, EventArgs.Empty);
                Assert.All(list.Items.Cast<ListViewItem>(), i => Assert.Equal("等待", i.SubItems[2].Text));
                Press("key 41 2001", "key 42 2002", "key 43 2002", "key 44 9999");
                WaitFor(() => Status(list, "2002") == "重复签到");
                Assert.Equal("签到", Status(list, "2001"));
                Assert.Equal("重复签到", Status(list, "2002"));
                Assert.Equal("等待", Status(list, "2003"));

                using (Timer answer = new Timer { Interval = 200 })
                {
                    // the binding reports 成功绑定N人 in a message box
                    answer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList().ForEach(f => f.Close());
                    answer.Start();
                    Call(window, "btn_binding_Click", null, EventArgs.Empty);
                }
                Assert.True(window.IsDisposed || !window.Visible);
            }
            finally
            {
                Call(Field<object>(home, "baseConnection"), "Close");
            }

            Dictionary<string, string> bound = StudentsBus.getBindStudentsOfClass(5).ToDictionary(s => s.StudentID, s => s.hid);
            Assert.Equal("41", bound["2001"]);
            new ClassExamBus().syncTeacherClassesAndStudents();
            Assert.Equal("41", StudentsBus.getBindStudentsOfClass(5).Single(s => s.StudentID == "2001").hid);
        }
    }
}
