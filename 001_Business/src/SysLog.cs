/*
 * Records application logs. The Log overloads build a logModel and store it through logDAL,
 * catching every exception so they never throw to the caller. Write appends raw text to a per-day
 * file under a logs folder. Stored entries carry an upload status: getUnsyncLogs reads those with
 * upstatus '0' or null, and setUploaded marks a list of entries as '1' with a timestamp.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DAL;
using Model;
using System.Data;
using Comm;
using System.IO;
using Newtonsoft.Json;


namespace Business
{
    /// <summary>
    /// 系统日志
    /// </summary>
    public class SysLog
    {
        public static void Log(string user, string time, string function, string message)
        {
            try
            {
                logDAL ldal = new logDAL();
                logModel lmodel = new logModel();
                // Message logs start with user name, OS, current directory, 64-bit flag and
                // version, then the message itself.
                lmodel.content = SysLog.GetEnvironmentInfo() + message;
                lmodel.teacherID = user;
                lmodel.function = function;
                lmodel.time = time;
                ldal.Add(lmodel);
            }
            catch (Exception)
            {
            }
        }

        private static string GetEnvironmentInfo()
        {
            StringBuilder msg = new StringBuilder();
            try
            {
                msg.AppendLine("用户名:" + Environment.UserName);
                msg.AppendLine("操作系统:" + Environment.OSVersion.ToString());
                msg.AppendLine("当前目录:" + Environment.CurrentDirectory);
                msg.AppendLine("IsX64:" + Environment.Is64BitOperatingSystem);
                // This reloads update.config into NewVersionCheck's shared XmlDocument; if that
                // throws, the catch keeps the four lines already appended.
                msg.AppendLine("程序版本号:" + NewVersionCheck.getLocalVersionFromXml());
            }
            catch (Exception)
            {
            }
            return msg.ToString();
        }

        public static void Log(string user, string time, string function, Exception err)
        {
            try
            {
                logDAL ldal = new logDAL();
                logModel lmodel = new logModel();
                // Exception logs store only the exception text, with no environment prefix.
                lmodel.content = err.ToString();
                lmodel.teacherID = user;
                lmodel.function = function;
                lmodel.time = time;
                ldal.Add(lmodel);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 直接写入文本
        /// </summary>
        /// <param name="message">直接写入内容</param>
        public static void Write(string message)
        {
            var path = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\logs\\";
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            DateTime time = System.DateTime.Now.ToLocalTime();
            // Month and day are not zero-padded, and no line break is added, so callers must end
            // their own lines. IO errors are not caught here.
            File.AppendAllText(path + "syslog" + time.Year + "-" + time.Month + "-" + time.Day + ".log", message, Encoding.UTF8);
        }

        /// <summary>
        /// 获得未同步的日志记录
        /// </summary>
        /// <returns></returns>
        public static List<logModel> getUnsyncLogs()
        {
            var list = new List<logModel>();
            var ldal = new logDAL();
            // Entries that were never marked, where upstatus is null, count as unsynced just like
            // those marked '0'.
            foreach (DataRow item in ldal.GetList("upstatus='0' or upstatus is null ").Tables[0].Rows)
            {
                list.Add(ldal.DataRowToModel(item));
            }
            return list;
        }

        /// <summary>
        /// 批量更新本地日志为已同步
        /// </summary>
        public static void setUploaded(List<logModel> uploaded = null)
        {
            //更新已上传的本地日志状态
            var ldal = new logDAL();
            // Marks the entries an upload has sent; without them, every entry that is unsynced
            // right now, including ones added after an upload began.
            var list = uploaded ?? getUnsyncLogs();

            if (list != null) {
                foreach (var item in list)
                {
                    item.upstatus = "1";
                    // The timestamp uses the current culture's default date format.
                    item.uptime = DateTime.Now.ToString();
                    ldal.Update(item);
                }
            }
            

        }

        /// <summary>
        /// 记录日志
        /// </summary>
        /// <param name="err"></param>
        public static void Log(Exception err)
        {
            try
            {
                // Blank user and function fields with the current time; the message overload below
                // does the same.
                SysLog.Log("", DateTime.Now.ToString(), "", err.ToString());
            }
            catch (Exception)
            {
            }
        }

        public static void Log(string errMessage)
        {
            try
            {
                SysLog.Log("", DateTime.Now.ToString(), "", errMessage);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 获得详细异常文本
        /// </summary>
        /// <param name="ex"></param>
        /// <returns></returns>
        public static string GetExceptionMsg(Exception ex)
        {
            // The block holds time, exception type name and message, but no stack trace or inner
            // exception.
            StringBuilder msg = new StringBuilder();
            msg.AppendLine("****************************异常文本****************************");
            msg.AppendLine("【出现时间】：" + System.DateTime.Now.ToString());
            msg.AppendLine("【异常类型】：" + ex.GetType().Name);
            msg.AppendLine("【异常信息】：" + ex.Message);
            msg.AppendLine("****************************************************************");
            return msg.ToString();
        }

    }//end of class
}
