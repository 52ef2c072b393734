/*
 * Shows a modal waiting dialog while a caller's action runs: each static Show overload builds a
 * LoadingHandler with a style and calls the matching instance Load. Load creates a
 * CustomLoadingForm with that style, puts the action in its Execute property and shows it modally
 * over the owner's form.
 */
using System;
using System.Windows.Forms;

namespace TeacherTerminal.Comm.LoadingForm
{
    /// <summary>
    /// 等待框加载器
    /// </summary>
    public class LoadingHandler
    {
        /// <summary>
        /// 等待框显示大小
        /// </summary>
        public LoadingStyle Style { get; set; }

        /// <summary>
        /// 显示等待框
        /// </summary>
        public void Load(Form owner, Action<LoadingArgs> action)
        {
            var frm = new CustomLoadingForm(this.Style) { Execute = action };
            // ShowDialog blocks until the dialog closes, and the using block then disposes it, so
            // each call gets a fresh form.
            using (frm) frm.ShowDialog(owner);
        }

        public static void Show(Form owner, Action<LoadingArgs> action)
        {
            // Uses LoadingStyle.None as the default style.
            Show(owner, LoadingStyle.None, action);
        }

        public static void Show(UserControl owner, Action<LoadingArgs> action)
        {
            Show(owner, LoadingStyle.None, action);
        }

        public static void Show(UserControl owner, LoadingStyle style, Action<LoadingArgs> action)
        { 
            // Each call makes its own handler, so the Style set here does not carry over to other
            // calls.
            var handler = new LoadingHandler { Style = style };
            handler.Load(owner, action);
        }
        /// <summary>
        /// 显示等待框
        /// </summary>
        public void Load(UserControl owner, Action<LoadingArgs> action)
        {
            var frm = new CustomLoadingForm(this.Style) { Execute = action };
            // The control's form owns the dialog, so the dialog's Owner is set for its closing.
            using (frm) frm.ShowDialog(owner.FindForm());
        }

        public static void Show(Form owner, LoadingStyle style, Action<LoadingArgs> action)
        {
            var handler = new LoadingHandler { Style = style };
            handler.Load(owner, action);
        }
    }
}
