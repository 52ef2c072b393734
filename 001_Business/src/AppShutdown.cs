using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Comm;
using Model;
using Newtonsoft.Json;

namespace Business
{
    public class AppShutdown
    {
        /// <summary>
        /// Returns true only when online and the upload and the marking finish without throwing; offline or any
        /// failure gives false.
        /// </summary>
        public bool shutdown()
        {
            // Runs before the online check, so the setting is cleared even when offline or when
            // the upload fails.
            ConfigHelp.SetValue("ignoreTime", "");
            try
            {
                if (HttpRequestHelp.isOnline())
                {
                    // The logs are marked uploaded only after the upload loop has sent them, and
                    // only those it sent.
                    var taskArray=new List<Task>(){
                        Task.Factory.StartNew(() => { var logs = SysLog.getUnsyncLogs(); actionUploadLogBegin(logs); actionSetLogUploaded(logs); })
                    }.ToArray();
                    // A throw inside the task surfaces here as an AggregateException and is
                    // logged by the catch below.
                    Task.WaitAll(taskArray);
                    return true;
                }
            }
            catch (Exception e)
            {
                SysLog.Log(e);
            }
            return false;
        }

        private static Action<List<logModel>> actionUploadLogBegin = (logs) =>
        {          
            foreach (var l in logs)
            {
                List<ParameterObj> plist = new List<ParameterObj>();
                plist.Add(new ParameterObj() { Key = "type",Value="1"});
                plist.Add(new ParameterObj() { Key = "json", Value = CommHelp.UrlEncode( JsonConvert.SerializeObject(
                    new { TeacherID = l.teacherID, Content =l.content+ "app ver:" +NewVersionCheck.getLocalVersionFromXml(),
                    Time = DateTime.Parse(l.time).ToString("yyyy-MM-dd HH:mm:ss") }))});
                HttpRequestHelp help = new HttpRequestHelp(plist);
                // The response is not checked, so a rejected upload does not stop the loop.
                help.GetRequestPostData(APIUrl.ErrorLog);
            }
        };

        private static Action<List<logModel>> actionSetLogUploaded = (logs) =>
        {          
            SysLog.setUploaded(logs);            
        };
    }
}
