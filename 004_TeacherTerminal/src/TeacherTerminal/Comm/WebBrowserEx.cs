/*
 * Wraps WebBrowser for local pages. LoadFile navigates to a file and raises DocumentCompleted
 * itself when no browser engine is present. DocumentText remembers the last HTML set, and
 * InvokeScript calls page functions only when a document exists. GetIEVersion builds the version
 * text written to the log.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace TeacherTerminal.Comm
{
    /// <summary>
    /// 浏览器控件：加载本地页面、调用页面脚本、取得 IE 版本（写日志用）
    /// </summary>
    public class WebBrowserEx : WebBrowser
    {
        /// <summary>
        /// Last HTML assigned through DocumentText; null until the first assignment.
        /// </summary>
        private string documentText;

        /// <summary>
        /// 页面 HTML；取值时给出最后设置的 HTML（Mono 的 WebBrowser 没有浏览器内核，取不回页面）
        /// </summary>
        public new string DocumentText
        {
            // Before any HTML is set, the getter falls back to the base control's DocumentText.
            get { return documentText ?? base.DocumentText; }
            set { documentText = value; base.DocumentText = value; }
        }

        public string GetIEVersion()
        {
            try
            {
                // Reading Version can throw; the exception is caught and "unknown" returned
                // instead.
                return " IE:" + Version;
            }
            catch (Exception)
            {
                return " IE:unknown";
            }
        }

        public void LoadFile(string path)
        {
            // A relative path is resolved against the current directory; a path that
            // Path.GetFullPath rejects throws before navigation.
            Uri uri = new Uri(Path.GetFullPath(path));
            Navigate(uri);
            // Mono 的 WebBrowser 没有浏览器内核，不加载页面也不报告完成：这里照常报告完成，
            // 让等待页面的一方（报告）继续；页面的脚本调用因没有文档而不执行
            if (!HasEngine())
            {
                // Raised synchronously, so DocumentCompleted handlers run before LoadFile returns
                // in this case.
                OnDocumentCompleted(new WebBrowserDocumentCompletedEventArgs(uri));
            }
        }

        private bool HasEngine()
        {
            try
            {
                // A null ActiveX instance, or NotSupportedException while reading it, both count
                // as having no engine.
                return ActiveXInstance != null;
            }
            catch (NotSupportedException)
            {
                return false;
            }
        }

        /// <summary>
        /// 调用页面中的脚本函数；页面未加载时返回 null
        /// </summary>
        public object InvokeScript(string name, params object[] args)
        {
            // With no document, for example before loading finishes or without an engine, the call
            // returns null instead of throwing.
            return Document == null ? null : Document.InvokeScript(name, args);
        }
    }
}
