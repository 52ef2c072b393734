/*
 * Builds a teacher's task list for one class and task type from the local store, and merges in
 * tasks from the server when online. GetTaskInfo reads the local rows first. DownloadTaskInfo then
 * parses the server's taskList into TaskInfoModel objects. Any task whose taskId and taskType pair
 * is not yet stored is appended and saved. The other methods pass straight through to TaskInfoDAL.
 */
using Comm;
using Comm.Net;
using DAL;
using Model;
using Model.Enum;
using Model.RequestData;
using Model.Task;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;


namespace Business
{
    public class TaskInfoBus
    {
        /// <summary>
        /// 获取作业列表
        /// </summary>
        /// <param name="teacherid"></param>
        /// <param name="classId"></param>
        /// <param name="taskType"></param>
        /// <returns></returns>
        private static List<TaskInfoModel> DownloadTaskInfo(string teacherid, string classId, Enum_TaskType taskType)
        {
            // Errors are logged and whatever was built so far is returned. A failure halfway
            // through the items gives a partial list; a failure before parsing gives an empty one.
            List<TaskInfoModel> tasks = new List<TaskInfoModel>();
            try
            {
                 Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("teacherId", teacherid);
                dic.Add("classId", classId);
                dic.Add("taskType", ((int)taskType).ToString());
                List<ParameterObj> listParam = new List<ParameterObj>() { new ParameterObj { Key = "json", Value = JsonConvert.SerializeObject (dic) } };
                /// 请求头信息
                HttpRequestHelp httpRequest = new HttpRequestHelp(listParam);
                var json = JsonNet.ReadJsonParse(
                    httpRequest.RequestWithBytesPostData(
                        APIUrl.taskList)
                    );
                // The data node is read before stat is checked. A response without "data" throws,
                // and the catch below turns that into an empty list.
                var data = (JArray)json["data"]["taskList"];
                if (json["stat"].ToString() == "0" && data != null)
                {
                    foreach (var item in data)
                    {
                        TaskInfoModel task = new TaskInfoModel();
                        task.taskId = Convert.ToInt32(item["taskId"].ToString());
                        task.taskType = CommHelp.ParseEnumName<Enum_TaskType>(item["taskType"].ToString());
                        // teacherid and classId come from the request strings, so non-numeric ids
                        // throw on the first item and the result stays empty.
                        task.teacherid = Convert.ToInt32(teacherid);
                        task.title =item["title"] .ToString();
                        // addtime is the local download time, not a value from the server.
                        task.addtime = DateTime.Now.ToString();
                        task.classId = Convert.ToInt32(classId);
                        // Every new task starts as not downloaded; UpdateTaskInfoDownloaded
                        // changes this flag.
                        task.downloaded = 0;
                        task.startTime = item["startTime"].ToString();
                        task.total = item["total"].ToString();
                        task.endTime = item["endTime"].ToString();
                        task.finished = item["finished"].ToString();
                        tasks.Add(task);
                    }
                }
            }
            catch (Exception ex)
            {
                SysLog.Log(Model.SysInfo.ID, CommHelp.GetTime(), "UploadTaskInfo", ex);
            }
            return tasks;
        }

        /// <summary>
        /// 获取作业列表
        /// </summary>
        /// <param name="teacherid"></param>
        /// <returns></returns>
        public static List<TaskInfoModel> GetTaskInfo(string teacherid, string classId, Enum_TaskType taskType)
        {
            // Local rows come first, so the list is returned even when the server is unreachable.
            List<TaskInfoModel> list = GetTaskInfoList(teacherid, classId, (int)taskType);
            // When offline, only the locally stored tasks are returned.
            if (HttpRequestHelp.isOnline())
            {
                var jTask = DownloadTaskInfo(teacherid, classId, taskType);
                if (jTask.Count > 0)
                {
                    TaskInfoDAL dal = new TaskInfoDAL();
                    foreach (var task in jTask)
                    {
                        // A task that is already stored is left as it is, so later server changes
                        // to its title, counts or times do not reach it.
                        if (list.Find(d => d.taskId == task.taskId && d.taskType == task.taskType) == null)
                        {
                            list.Add(task);
                            // Each new task is both returned and saved, so the next call finds it
                            // locally.
                            dal.Add(task);
                        }
                    }
                }
            }
            return list;
        }

        public static List<TaskInfoModel> GetTaskInfoList(string teacherId, string classId, int taskType)
        {
          return new TaskInfoDAL().GetTaskInfoList(teacherId,classId,taskType);
        }

        public static bool UpdateTaskInfoDownloaded(int teacherid, int classId, int taskId, int taskType, int downloaded)
        {
            return new TaskInfoDAL().UpdateTaskInfoDownloaded(teacherid, classId, taskId, taskType, downloaded);
        }

        public static TaskInfoModel GetTaskInfo(int taskId)
        {
            return new TaskInfoDAL().GetModel(taskId);
        }
    }
}
