using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Model;
using Model.Enum;

namespace TeacherTerminal.Tests
{
    /// <summary>
    /// Drives the windows from a test: private members, keypad presses over the base station's port,
    /// message pumping while waiting, and message boxes answered by closing them.
    /// </summary>
    internal static class UiHelp
    {
        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }

        public static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        public static void Press(params string[] lines)
        {
            using (TcpClient client = new TcpClient("127.0.0.1", Convert.ToInt32(global::Comm.ConfigHelp.GetValue("KeypadPort"))))
            {
                byte[] data = Encoding.ASCII.GetBytes(string.Join("\n", lines) + "\n");
                client.GetStream().Write(data, 0, data.Length);
            }
        }

        public static void WaitFor(Func<bool> done, int milliseconds = 5000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>
        /// The home window with its base station open, as the program starts it.
        /// </summary>
        public static HomeForm OpenHome()
        {
            HomeForm home = new HomeForm(0);
            Call(home, "OpenBaseConnection");
            WaitFor(() => home.TorteNixConnState != Enum_TorteNixConnState.unknown);
            return home;
        }

        /// <summary>
        /// The home window's course list showing the given courses, as a class selection shows them.
        /// </summary>
        public static void ListCourses(HomeForm home, List<CoursesModel> courses)
        {
            IntPtr handle = home.Handle;
            typeof(HomeForm).GetField("currentCourseList", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(home, courses);
            Call(home, "initPage");
            Call(home, "ReloadCourse", false);
        }

        public static void CloseHome(HomeForm home)
        {
            Call(Field<object>(home, "baseConnection"), "Close");
            home.Dispose();
        }

        /// <summary>
        /// Runs an action that shows message boxes, closing each one as it appears.
        /// </summary>
        public static void AnsweringMessageBoxes(Action action)
        {
            using (Timer answer = new Timer { Interval = 200 })
            {
                answer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList().ForEach(f => f.Close());
                answer.Start();
                action();
            }
        }

        public static string Cell(ListView list, string studentId, int column)
        {
            return list.Items.Cast<ListViewItem>().Single(i => i.Text == studentId).SubItems[column].Text;
        }
    }
}
