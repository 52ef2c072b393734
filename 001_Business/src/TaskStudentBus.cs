/*
 * Static pass-throughs to TaskStudentDAL for storing, reading and deleting the students attached
 * to a task, plus a count of participants.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Business
{
    public class TaskStudentBus
    {
        public static bool AddList(List<Model.Task.TaskStudent> list)
        {
            return new DAL.TaskStudentDAL().AddList(list);
        }

        /// <summary>
        /// Reads the students stored locally by DownloadTaskSummary.
        /// </summary>
        public static List<Model.Task.TaskStudent> GetTaskStudentList(int taskId)
        {
            return new DAL.TaskStudentDAL().GetTaskStudentList(taskId);
        }

        public static bool DeleteByTaskId(int taskId)
        {
            return new DAL.TaskStudentDAL().DeleteByTaskId(taskId);
        }

        /// <summary>
        /// 该教学任务参与总人数
        /// </summary>
        /// <param name="taskId"></param>
        /// <returns></returns>
        public static int getStudentCount(int taskId)
        {
            // Counts by loading the full local list, so the number reflects the last stored
            // download rather than the server.
            return GetTaskStudentList(taskId).Count();
        }
    }
}
