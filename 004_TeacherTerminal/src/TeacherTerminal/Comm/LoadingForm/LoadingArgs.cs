/*
 * Carries the caption, state and error of a long operation between the worker and the waiting
 * dialog. The worker sets the properties and calls Change to show them, and uses Execute for work
 * that must run on Owner's UI thread.
 */
using System;
using System.Windows.Forms;

namespace TeacherTerminal.Comm.LoadingForm
{
    /// <summary>
    /// 等待框与后台操作之间传递的状态
    /// </summary>
    public class LoadingArgs
    {
        public string Caption { get; set; }

        public LoadingState State { get; set; }

        public string Error { get; set; }

        public Form Owner { get; set; }

        public Action<LoadingArgs> OnChange { get; set; }

        /// <summary>
        /// 把当前状态显示到等待框
        /// </summary>
        public void Change()
        {
            // OnChange must be set before Change is called; it receives this same object and so
            // sees the latest property values.
            OnChange(this);
        }

        /// <summary>
        /// 在界面线程上执行
        /// </summary>
        public void Execute(Action<object> action)
        {
            // Invoke blocks until the owner's UI thread has run the action, which gets this
            // LoadingArgs as its argument; Owner must be set and its window handle created.
            Owner.Invoke(new Action(() => action(this)));
        }
    }
}
