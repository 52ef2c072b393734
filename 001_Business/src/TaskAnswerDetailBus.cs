using DAL;
using Model.Task;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Business
{
    public class TaskAnswerDetailBus
    {
        /// <summary>
        /// Shared instance used by the unanswered-student query; the other methods build their own
        /// DAL.
        /// </summary>
        public static readonly TaskAnswerDetailDAL DAL = new TaskAnswerDetailDAL();

        /// <summary>
        /// 获取作业问题回答详情
        /// </summary>
        /// <returns></returns>
        public static List<TaskAnswerDetail> GetTaskAnswerDetailList(int taskId, int questionid)
        {
            return new TaskAnswerDetailDAL().GetTaskAnswerDetailList(taskId, questionid);
        }

        public bool DeleteTaskAnswerDetail(int taskId)
        {
            return new TaskAnswerDetailDAL().DeleteTaskAnswerDetail(taskId);
        }

        /// <summary>
        /// Adds one row at a time and reports true only when every Add succeeded.
        /// </summary>
        public bool AddList(List<Model.Task.TaskAnswerDetail> modelList)
        {
            bool added = true;
            foreach (var model in modelList)
            {
                added = Add(model) && added;
            }
            return added;
        }

        public bool Add(Model.Task.TaskAnswerDetail model)
        {
            return new TaskAnswerDetailDAL().Add(model);
        }

        /// <summary>
        /// Returns the students listed for the task who have no stored answer detail for the
        /// question; a student with several answer rows is counted once.
        /// </summary>
        public List<TaskStudent> getUnAnsweredStudentByTask(int questionId, int taskId)
        {
            // Reads the local cache only, so the result reflects the last DownloadTaskSummary and
            // not the server.
            var answeredStudentIds = DAL.GetTaskAnswerDetailList(taskId,questionId).Select(x => x.studentId).Distinct().ToList();
            return TaskStudentBus.GetTaskStudentList(taskId).Where(student => !answeredStudentIds.Contains(student.studentid)).ToList();
        }

        /// <summary>
        /// 获取主观题统计图表数据
        /// </summary>
        /// <param name="questionId"></param>
        /// <param name="taskId"></param>
        /// <returns></returns>
        public static List<Model.Report.SubjectiveQuestionStatisticalBar> getSubjectiveQuestionStatistical(int questionId, int taskId)
        {
            return new TaskAnswerDetailDAL().getSubjectiveQuestionStatistical(questionId, taskId);
        }
    }
}
