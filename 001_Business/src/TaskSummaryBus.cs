/*
 * Downloads a task's answer summary from the server and rewrites three kinds of local rows for
 * that task: the summary, per-question answer details and the student roster. The response is
 * deserialized into answerForTask. Finished and unfinished student lists are flattened into
 * comma-separated strings, and each answer detail becomes a TaskAnswerDetail. Unlike the other
 * download methods, exceptions are logged and rethrown. A null response or a non-zero stat returns
 * false.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Model.RequestData;
using Model.Task;
using Comm;
using Comm.Net;
using Newtonsoft.Json;
using DAL;
namespace Business
{
    public class TaskSummaryBus
    {

        public static bool DownloadTaskSummary(int taskId, Model.Enum.Enum_TaskType taskType)
        {
            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("taskId", taskId.ToString());
                dic.Add("taskType", ((int)taskType).ToString());
                List<Model.ParameterObj> listParam = new List<Model.ParameterObj>() { new Model.ParameterObj { Key = "json", Value = JsonConvert.SerializeObject(dic) } };
                HttpRequestHelp httpRequest = new HttpRequestHelp(listParam);
                var model = JsonConvert.DeserializeObject<answerForTask>(httpRequest.RequestWithBytesPostData(APIUrl.answerForTask));
                if (model != null && model.stat == "0")
                {
                    var summary = new TaskSummary();
                    summary.taskId = taskId;
                    summary.taskType = taskType;
                    // overview, studentList and answerDetails are used without null checks, so a
                    // success response that lacks one of them throws and the error is rethrown.
                    summary.finished = model.data.overview.finished.ToString();
                    summary.total = model.data.overview.total.ToString();
                    // A null list leaves the field unset. Otherwise ["1","2"] becomes "1,2", and
                    // an empty list becomes "".
                    if (model.data.overview.finishedList != null)
                    {
                        summary.finishedList = "";
                        foreach (var slist in model.data.overview.finishedList)
                        {
                            summary.finishedList =summary.finishedList + slist + ",";
                        }
                        summary.finishedList = summary.finishedList.TrimEnd(',');
                    }
                    if (model.data.overview.unfinishedList != null)
                    {
                        summary.unfinishedList = "";
                        foreach (var slist in model.data.overview.unfinishedList)
                        {
                            summary.unfinishedList = summary.unfinishedList + slist + ",";
                        }
                        summary.unfinishedList = summary.unfinishedList.TrimEnd(',');
                    }
                    var studentlist = new List<Model.Task.TaskStudent>();
                    foreach (var item in model.data.overview.studentList)
                    {
                        studentlist.Add(new Model.Task.TaskStudent
                        {
                            taskid = taskId,
                            addtime = DateTime.Now.ToString(),
                            studentid = item.studentId,
                            studentname = item.studentName,
                        });
                    }
                    // addtime is the local time of this download.
                    summary.addtime = DateTime.Now.ToString();
                    var dal = new TaskSummaryDAL();
                    // The summary row is replaced by deleting on taskId and taskType before adding
                    // the new one.
                    TaskSummaryBus.DeleteTaskSummary(taskId, (int)taskType);
                    dal.Add(summary);
                    var list = new List<TaskAnswerDetail>();
                    foreach (var item in model.data.answerDetails)
                    {
                        var answerdetail = new TaskAnswerDetail();
                        answerdetail.answer = item.answer;
                        if (item.answerPicUrl != null)
                        {
                            foreach (var url in item.answerPicUrl)
                            {
                                // Starts from null, which concatenates as empty, so two URLs give
                                // "u1,u2"; an empty list leaves it null.
                                answerdetail.answerPicUrl = answerdetail.answerPicUrl + url + ",";
                            }
                            answerdetail.answerPicUrl = answerdetail.answerPicUrl?.TrimEnd(',');
                        }
                        answerdetail.isCorrect = item.isCorrect;
                        answerdetail.name = item.name;
                        answerdetail.questionid = item.qid;
                        answerdetail.reviewMsg = item.reviewMsg;
                        answerdetail.reviewScore = item.reviewScore;
                        answerdetail.studentId = item.studentId;
                        answerdetail.taskid = taskId;
                        list.Add(answerdetail);
                    }
                    // Answer details are replaced only when the response has some, so an empty
                    // list keeps the previous rows.
                    if (list.Count > 0)
                    {
                        var taskAnswerBus = new TaskAnswerDetailBus();
                        taskAnswerBus.DeleteTaskAnswerDetail(taskId);
                        taskAnswerBus.AddList(list);
                    }
                    // The same rule holds for students. These rows are the ones GetTaskStudentList
                    // and getUnAnsweredStudentByTask read.
                    if (studentlist.Count > 0)
                    {
                        var taskstudentdal = new TaskStudentDAL();
                        taskstudentdal.DeleteByTaskId(taskId);
                        taskstudentdal.AddList(studentlist);
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                SysLog.Log(Model.SysInfo.ID, CommHelp.GetTime(), "UploadTaskInfo", ex);
                // Rethrown so callers see the failure. By then the summary row may already have
                // been replaced if a later step is the one that failed.
                throw;
            }
            return true;
        }

        public static Model.Task.TaskSummary GetTaskSummaryModel(int taskId)
        {
            return new DAL.TaskSummaryDAL().GetTaskSummaryModel(taskId);
        }

        public static bool  DeleteTaskSummary(int taskId, int taskType)
        {
            return new DAL.TaskSummaryDAL().DeleteTaskSummary(taskId, taskType);
        }
    }
}
