/*
 * Sends user-behavior events to the server. Each method fills a BehaviorLogModel with an actor id,
 * an event label in result, a numeric type code and, where relevant, task and question ids. It
 * serializes the model to JSON and hands it as the single parameter "json" to
 * BeginGetRequestPostData for APIUrl.BehaviorLog. Teacher events (codes 11 to 16) take the actor
 * id from SysInfo.ID, while student events (21 and 22) take it from the caller. None of the
 * methods return a value or read a response.
 */
using Comm;
using Model;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
namespace Business
{
    /// <summary>
    /// 用户行为日志请求
    /// </summary>
    public static class RequestBehaviorLog
    {
        //登录
        public static void TLoginLog()
        {
            BehaviorLogModel json = new BehaviorLogModel();
            // If SysInfo.ID is null, Convert.ToInt32 yields 0; non-numeric text throws here,
            // before any request is built.
            json.businessId = Convert.ToInt32(SysInfo.ID);
            json.result = "登录";
            // Type codes pair with labels: 11 login, 12 logout, 13 and 14 question start and end,
            // 15 and 16 class start and end, 21 sign-in, 22 answer.
            json.type = 11;
            List<ParameterObj> list = new List<ParameterObj>();
            // The whole model travels as one JSON string under the key "json" rather than as
            // separate form fields.
            list.Add(new ParameterObj() { Key = "json", Value = JsonConvert.SerializeObject(json) });
            // A new helper is built for every event, carrying only this one parameter list.
            HttpRequestHelp http = new HttpRequestHelp(list);
            http.BeginGetRequestPostData(APIUrl.BehaviorLog);
        }
        //登出
        public static void TLogOutLog()
        {
            BehaviorLogModel json = new BehaviorLogModel();
            json.businessId = Convert.ToInt32(SysInfo.ID);
            json.result = "登出";
            // Logout uses the same teacher id source as login, so both events line up under one
            // businessId.
            json.type = 12;
            List<ParameterObj> list = new List<ParameterObj>();
            list.Add(new ParameterObj() { Key = "json", Value = JsonConvert.SerializeObject(json) });
            HttpRequestHelp http = new HttpRequestHelp(list);
            http.BeginGetRequestPostData(APIUrl.BehaviorLog);
        }

        //开始上课
        public static void TBeginTrainingLog(int taskId)
        {
            BehaviorLogModel json = new BehaviorLogModel();
            json.businessId = Convert.ToInt32(SysInfo.ID);
            // Class events add the task id, which login and logout leave unset.
            json.taskId = taskId;
            json.result = "开始上课";
            json.type = 15;
            List<ParameterObj> list = new List<ParameterObj>();
            list.Add(new ParameterObj() { Key = "json", Value = JsonConvert.SerializeObject(json) });
            HttpRequestHelp http = new HttpRequestHelp(list);
            http.BeginGetRequestPostData(APIUrl.BehaviorLog);
        }

        //结束上课
        public static void TEndTrainingLog(int taskId)
        {
            BehaviorLogModel json = new BehaviorLogModel();
            json.businessId = Convert.ToInt32(SysInfo.ID);
            json.taskId = taskId;
            json.result = "结束上课";
            json.type = 16;
            List<ParameterObj> list = new List<ParameterObj>();
            list.Add(new ParameterObj() { Key = "json", Value = JsonConvert.SerializeObject(json) });
            HttpRequestHelp http = new HttpRequestHelp(list);
            http.BeginGetRequestPostData(APIUrl.BehaviorLog);
        }

        //开始讲题
        public static void TBeginQuestionLog(int taskId,int questionid)
        {
            BehaviorLogModel json = new BehaviorLogModel();
            json.businessId = Convert.ToInt32(SysInfo.ID);
            json.taskId = taskId;
            // Question events carry both the task id and the question id.
            json.questionId = questionid;
            json.result = "开始讲题";
            json.type = 13;
            List<ParameterObj> list = new List<ParameterObj>();
            list.Add(new ParameterObj() { Key = "json", Value = JsonConvert.SerializeObject(json) });
            HttpRequestHelp http = new HttpRequestHelp(list);
            http.BeginGetRequestPostData(APIUrl.BehaviorLog);
        }

        //结束讲题
        public static void TEndQuestionLog(int taskId, int questionid)
        {
            BehaviorLogModel json = new BehaviorLogModel();
            json.businessId = Convert.ToInt32(SysInfo.ID);
            json.taskId = taskId;
            json.questionId = questionid;
            json.result = "结束讲题";
            json.type = 14;
            List<ParameterObj> list = new List<ParameterObj>();
            list.Add(new ParameterObj() { Key = "json", Value = JsonConvert.SerializeObject(json) });
            HttpRequestHelp http = new HttpRequestHelp(list);
            http.BeginGetRequestPostData(APIUrl.BehaviorLog);
        }


        //学生签到
        public static void SSignLog(int sId,int taskId)
        {
            BehaviorLogModel json = new BehaviorLogModel();
            // The student id comes from the caller instead of SysInfo.ID, since the event belongs
            // to a student.
            json.businessId = sId;
            json.taskId = taskId;
            json.result = "签到";
            json.type = 21;
            List<ParameterObj> list = new List<ParameterObj>();
            list.Add(new ParameterObj() { Key = "json", Value = JsonConvert.SerializeObject(json) });
            HttpRequestHelp http = new HttpRequestHelp(list);
            http.BeginGetRequestPostData(APIUrl.BehaviorLog);
        }

        //学生答题
        public static void SAnswerLog(int sId, int taskId,int questionId,string result)
        {
            BehaviorLogModel json = new BehaviorLogModel();
            json.businessId = sId;
            json.taskId = taskId;
            json.questionId = questionId;
            // Here result holds the caller's answer text instead of a fixed label.
            json.result = result;
            json.type = 22;
            List<ParameterObj> list = new List<ParameterObj>();
            list.Add(new ParameterObj() { Key = "json", Value = JsonConvert.SerializeObject(json) });
            HttpRequestHelp http = new HttpRequestHelp(list);
            http.BeginGetRequestPostData(APIUrl.BehaviorLog);
        }
        
    }
}
