/*
 * Shared helpers for the desktop client: timestamps in one fixed text format, modal message boxes
 * with fixed captions, small HTML builders and rewriters for question text, enum parsing and
 * random letter strings. The HTML helpers work with regular expressions over raw markup, so they
 * match img src attributes and tags by pattern, not by parsing a document tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Comm
{
    /// <summary>
    /// 公共帮助方法：时间、提示框、HTML 处理、枚举解析
    /// </summary>
    public static class CommHelp
    {
        /// <summary>
        /// One generator is shared and locked in GetRandom. Random is not thread-safe, and several
        /// instances created in quick succession can produce the same sequence.
        /// </summary>
        private static readonly Random random = new Random();

        public static string GetTime()
        {
            // Local time on a 24-hour clock, in the same fixed-width format as ClassExamBus.Time,
            // so stored strings sort chronologically as text.
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }

        public static void ShowInfo(string message)
        {
            MessageBox.Show(message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void ShowError(string message)
        {
            MessageBox.Show(message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowWarning(string message)
        {
            MessageBox.Show(message, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static DialogResult ShowQuestion(string message)
        {
            // Returns DialogResult.Yes or DialogResult.No for the caller to compare.
            return MessageBox.Show(message, "询问", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        public static string AddFont(string text)
        {
            // The text is inserted unescaped, so any markup in it is rendered as HTML.
            return AddFontNoBr(text) + "<br/>";
        }

        public static string AddFontNoBr(string text)
        {
            return "<span class=\"result-info\">" + text + "</span>&nbsp;&nbsp;";
        }

        public static string UrlEncode(string text)
        {
            // Null becomes an empty string instead of an exception. Reserved characters such as &
            // and = are percent-encoded, so the value can go into the unencoded form body that
            // HttpRequestHelp builds.
            return Uri.EscapeDataString(text ?? "");
        }

        /// <summary>
        /// 取得 HTML 中所有 img 的 src
        /// </summary>
        public static string[] GetHtmlImageUrlList(string html)
        {
            // Group 1 captures the src value up to the first quote, whitespace or '>', whether or
            // not it is quoted. For example, <img class=a src='p/x.png'> yields "p/x.png". A null
            // html gives an empty array.
            return Regex.Matches(html ?? "", @"<img\b[^>]*?\bsrc\s*=\s*[""']?\s*([^""'\s>]+)", RegexOptions.IgnoreCase)
                .Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
        }

        /// <summary>
        /// 把题目 HTML 中的图片地址换成课程目录下该题的本地文件
        /// </summary>
        public static string ReplaceImgUrlToLocalPath(string id, string html, string courseId, string basePath)
        {
            // For id "7", courseId "3" and basePath "D:\data", a src of "img/a.png" becomes
            // "D:\data\3\7\a.png". Group 1 keeps the tag opening and any opening quote, so only
            // the address itself is swapped.
            string dir = basePath + "\\" + courseId + "\\" + id + "\\";
            return Regex.Replace(html ?? "", @"(<img\b[^>]*?\bsrc\s*=\s*[""']?\s*)([^""'\s>]+)", m =>
                m.Groups[1].Value + dir + System.IO.Path.GetFileName(m.Groups[2].Value), RegexOptions.IgnoreCase);
        }

        public static string StripHtmlTag(string html)
        {
            // Tags are removed before entities are decoded, so a decoded "&lt;" is not mistaken
            // for a tag and removed.
            string text = Regex.Replace(html ?? "", "<[^>]*>", "");
            return System.Net.WebUtility.HtmlDecode(text).Trim();
        }

        public static string WrapHtmlHead(string body)
        {
            // The IE=edge meta asks Internet Explorer-based rendering to use its newest mode. The
            // result-info class styles the spans produced by AddFont.
            return "<!DOCTYPE html><html><head><meta charset=\"utf-8\"/><meta http-equiv=\"X-UA-Compatible\" content=\"IE=edge\"/>"
                + "<style>body{font-family:微软雅黑,sans-serif;font-size:16px;} .questionititleimg{max-width:100%;} .result-info{color:#333;} .correct-jd{color:green;}</style>"
                + "</head><body>" + body + "</body></html>";
        }

        /// <summary>
        /// 按名称或数值解析枚举
        /// </summary>
        public static T ParseEnumName<T>(string nameOrNumber)
        {
            // Matching is case-insensitive. Numeric text such as "2" parses even if no member has
            // that value, and a null argument throws.
            return (T)Enum.Parse(typeof(T), nameOrNumber.Trim(), true);
        }

        public static Dictionary<string, string> ParseEnumToDictionary<T>()
        {
            var dict = new Dictionary<string, string>();
            foreach (object value in Enum.GetValues(typeof(T)))
            {
                // Keys are the members' numeric values as text. Two members that share a value
                // make Add throw on the duplicate key.
                dict.Add(Convert.ToInt32(value).ToString(), value.ToString());
            }
            return dict;
        }

        /// <summary>
        /// 随机字母串（可作脚本标识）
        /// </summary>
        public static string GetRandom(int length)
        {
            const string letters = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";
            var sb = new StringBuilder();
            lock (random)
            {
                for (int i = 0; i < length; i++)
                {
                    // A length of zero or less gives an empty string.
                    sb.Append(letters[random.Next(letters.Length)]);
                }
            }
            return sb.ToString();
        }
    }
}
