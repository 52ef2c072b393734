/*
 * Downloads a task's questions from the server and replaces the task's locally stored exercises
 * with them. It also saves images referenced in the question HTML under a folder per task and per
 * question. DownloadTaskExercise first asks for the task's question id list. HttpRequestQuestion
 * then fetches the question bodies and turns each one into a row through saveQuestionLocal.
 * Composite questions are flattened into their sub-questions. Local rows are replaced only when
 * that produces at least one exercise. The remaining methods pass straight through to
 * TaskExerciseDAL.
 */
using System;
using System.Collections.Generic;
using Model;
using Model.RequestData;
using Model.Task;
using Newtonsoft.Json;
using Comm;
using Comm.Net;
using System.IO;
using DAL;

namespace Business
{
    public class TaskExerciseBus
    {
        /// <summary>
        /// 问题列表
        /// </summary>
        public static bool DownloadTaskExercise(int taskId, Model.Enum.Enum_TaskType taskType)
        {
            // Every failure, including a missing "stat" or "data" node, is logged and returns
            // false.
            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("taskId", taskId.ToString());
                dic.Add("taskType", ((int)taskType).ToString());
                // The ids are serialized to JSON and sent as a single form field named "json".
                List<ParameterObj> listParam = new List<ParameterObj>() { new ParameterObj { Key = "json", Value = JsonConvert.SerializeObject ( dic) } };
                HttpRequestHelp httpRequest = new HttpRequestHelp(listParam);
                var json =JsonNet. ReadJsonParse(httpRequest.RequestWithBytesPostData(APIUrl.questionListForTask));
                // "0" is the success code. Any other stat leaves the local data untouched and
                // still returns true.
                if (json["stat"] .ToString()== "0")
                {
                    List<TaskExercise> taskList = new List<TaskExercise>();
                    // questionList is read as one string and passed unchanged as the exerciseId of
                    // the second request.
                    var questionids = ((Newtonsoft.Json.Linq.JValue)json["data"]["questionList"]).Value.ToString() ;
                    if(!string.IsNullOrEmpty( questionids))
                    {
                        taskList = HttpRequestQuestion(taskId, questionids);
                        // Deletion happens only after a non-empty download, so an empty fetch
                        // keeps the previous exercises.
                        if(taskList.Count>0)
                        {
                            DeleteTaskExercise(taskId);
                            AddTaskExerciseList(taskList);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SysLog.Log(Model.SysInfo.ID, CommHelp.GetTime(), "UploadTaskExercise", ex);
                return false;
            }
            return true;
        }

        public static Model.RequestData.listQuestions GetHttpRequestQuestionModel(int taskId, string questionIds)
        {
            // Unlike the list request, the ids are sent as a plain field with no JSON wrapper.
            List<ParameterObj> listParam = new List<ParameterObj>() { new ParameterObj { Key = "exerciseId", Value = questionIds } };
            HttpRequestHelp httpRequest = new HttpRequestHelp(listParam);
            return JsonConvert.DeserializeObject<Model.RequestData.listQuestions>(httpRequest.RequestWithBytesPostData(APIUrl.ListQuestions));

        }
        /// <summary>
        /// 分析数据
        /// </summary>
        /// <param name="taskId"></param>
        /// <returns></returns>
        private static List<TaskExercise> HttpRequestQuestion(int taskId, string questionIds)
        {
            List<TaskExercise> taskExercises = new List<TaskExercise>();
            listQuestions json = GetHttpRequestQuestionModel(taskId, questionIds);
            // Any other stat, or an empty data list, gives an empty list, which the caller treats
            // as nothing to store.
            if (json.stat == "0" && json.data.Count > 0)
            {
                foreach (var item in json.data)
                {
                    List<string[]> picUrls = new List<string[]>();
                    //是复合题目父类，包含子题目列表
                    if (item.subQuestions != null && item.subQuestions.Count > 0)
                    {
                        foreach (var citem in item.subQuestions)
                        {
                            // Backslashes are removed from the topic before image URLs are pulled
                            // from it. Each URL is paired with the child's id, so it is saved
                            // under that child's folder.
                            var imageUrls = CommHelp.GetHtmlImageUrlList(citem.topic.Replace("\\", ""));
                            foreach (var imageUrl in imageUrls)
                            {
                                picUrls.Add(new string[] { imageUrl, citem.id.ToString() });
                            }
                            taskExercises.Add(saveQuestionLocal(citem, taskId, item));
                        }
                    }
                    else
                    {
                        var imageUrls = CommHelp.GetHtmlImageUrlList(item.topic.Replace("\\", ""));
                        foreach (var imageUrl in imageUrls)
                        {
                            picUrls.Add(new string[] { imageUrl, item.id.ToString() });
                        }
                        // A standalone question passes no parent, so saveQuestionLocal sets
                        // parent_id to 0.
                        taskExercises.Add(saveQuestionLocal(item, taskId));
                    }
                    foreach (var picUrl in picUrls)
                    {
                        var filepath = picUrl[0];
                        var id = picUrl[1];
                        // Each image is saved at TaskPath/taskId/questionId/fileName, where the
                        // file name is the last segment of the URL.
                        var localpath = System.IO.Path.Combine(Model.SysInfo.TaskPath, taskId.ToString(), id, Path.GetFileName(filepath));
                        // A failed download throws out of this method and stops the whole download.
                        DownloadHelper.SyncDownload(new Uri(filepath), localpath);
                    }
                }
            }
            return taskExercises;
        }

        /// <summary>
        /// Maps one server question to a TaskExercise. When item is a sub-question, data must be
        /// its parent; otherwise leave it null. The parent's picture is downloaded here, not by
        /// HttpRequestQuestion.
        /// </summary>
        private static TaskExercise saveQuestionLocal(Model.RequestData.listQuestions.Subquestion item, int taskId, Model.RequestData.listQuestions.Subquestion data = null)
        {
            string parenttopic_pic = "";
            TaskExercise task = new TaskExercise();
            // Only the first analysis entry is kept, so analysis must hold at least one element.
            task.analysis = item.analysis[0].html;
            task.analysis_content = item.analysis[0].htmlAs;
            task.fenlei =StringExt. SafeToInt(item.fenlei);
            task.answer = item.answer;
            task.answer_biaozhun = item.answer_biaozhun;
            // An empty or null answer_num becomes 0. A non-numeric value throws from
            // Convert.ToInt32 and ends the whole download.
            if (string.IsNullOrEmpty(item.answer_num))
            {
                task.answer_num = 0;
            }
            else
            {
                task.answer_num = Convert.ToInt32(item.answer_num);
            }
            task.created = item.created;
            //是复合题目
            if (data != null)
            {
                // Sub-questions take their difficulty from the parent, not from themselves.
                task.difficulty_level =StringExt. SafeToInt(data.difficulty_level);
                task.parent_id = data.id;
                task.parent_topic_html = data.topic_html.ToString();
                parenttopic_pic = data.topic_pic.ToString();
            }
            else
            {
                task.parent_id = 0;
                task.difficulty_level = StringExt.SafeToInt(item.difficulty_level.ToString());
                task.parent_topic_html = "";
            }
            task.html = item.html;
            task.id = item.id;
            task.knowledge_id = item.knowledge_id;
            task.knowledge_name = item.knowledge_name;
            task.question_type =StringExt. SafeToInt(item.question_type);
            if (!string.IsNullOrEmpty(item.subject))
            {
                task.subject = item.topic;
            }
            task.subject = item.subject;
            task.topic_html = item.topic_html;
            task.topic = item.topic;
            // Only sub-questions can have a parent picture, and it is saved in the child's folder.
            // If that download fails, the error is logged and topic_pic is left empty, whereas a
            // failed topic image aborts the whole download.
            if (!string.IsNullOrEmpty(parenttopic_pic))
            {
                string localpath = System.IO.Path.Combine(Model.SysInfo.TaskPath, taskId.ToString(), item.id.ToString(), Path.GetFileName(parenttopic_pic));
                try
                {
                    DownloadHelper.SyncDownload(new Uri(parenttopic_pic), localpath);
                    task.topic_pic = localpath;
                }
                catch(Exception ex)
                {
                    SysLog.Log(ex);
                    task.topic_pic = "";
                }
            }
            // The task id is set last, so every returned row is tied to the task that was
            // requested.
            task.taskid = taskId;
            return task;
        }

        public static bool AddTaskExerciseList(List<TaskExercise> list)
        {
            return new TaskExerciseDAL().addTaskExerciseList(list);
        }

        public static bool DeleteTaskExercise(int taskId)
        { 

            return new TaskExerciseDAL().DeleteTaskExercise(taskId);
        }

        /// <summary>
        /// Unlike the other members, this one and the next are instance methods, so callers need an
        /// object.
        /// </summary>
        public TaskExercise GetTaskExercise(int id, int taskid)
        {
            return new TaskExerciseDAL().GetTaskExercise(id,taskid);
        }

        public IList<int> GetTaskExerciseId_list(int taskid)
        {
            return new TaskExerciseDAL().GetTaskExerciseid_List(taskid);
        }
    }
}
