/*
 * Static wrappers that pass ids from the UI to ExerciseHistoryDAL for answer records and turn its
 * DataSets into model lists. Each call creates a new DAL. deleteHistory also clears exercise usage
 * status through ExerciseBus, so the records and that status are removed together.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DAL;
using Model;

namespace Business
{
    /// <summary>
    /// 学生答题记录（本地库 ExerciseHistory，upstatus 0 未上传 1 已上传）
    /// </summary>
    public class ExerciseHistoryBus
    {
        public static bool hasUnUploadResult(string teacherId)
        {
            // Builds the full list only to test whether it is empty.
            return GetUnUploadResultList(teacherId).Count > 0;
        }

        public static bool hasUnUploadResult(string classId, string courseId)
        {
            // The DAL takes the course id first, so the arguments are passed in the reverse of
            // this method's order.
            return new ExerciseHistoryDAL().GetUnUploadCount(courseId, classId) > 0;
        }

        /// <summary>
        /// 未上传的课程和班级
        /// </summary>
        public static List<ExerciseHistoryModel> GetUnUploadResultList(string teacherId)
        {
            List<ExerciseHistoryModel> list = new List<ExerciseHistoryModel>();
            foreach (DataRow row in new ExerciseHistoryDAL().GetUnUploadListByTeacher(teacherId).Tables[0].Rows)
            {
                // Only examid and classid are filled, one entry per course and class pair
                // returned.
                list.Add(new ExerciseHistoryModel { examid = Convert.ToInt32(row["examid"]), classid = Convert.ToInt32(row["classid"]) });
            }
            return list;
        }

        public static bool UpdateExerciseHistorysUploaded(string examId, string classId)
        {
            return new ExerciseHistoryDAL().UpdateUploaded(examId, classId);
        }

        /// <summary>
        /// 每个学生每道题最后一次的作答（未上传的）
        /// </summary>
        public static List<ExerciseHistoryModel> getStudentAndAnswer(string courseId, string classId)
        {
            ExerciseHistoryDAL dal = new ExerciseHistoryDAL();
            List<ExerciseHistoryModel> list = new List<ExerciseHistoryModel>();
            foreach (DataRow row in dal.GetHistorysByexamid(courseId, classId).Tables[0].Rows)
            {
                list.Add(dal.DataRowToModel(row));
            }
            return list;
        }

        /// <summary>
        /// The id arguments must be numeric text, otherwise Convert throws a FormatException.
        /// created is stamped with local time, and upstatus is stored as given.
        /// </summary>
        public static bool AddExerciseHistory(string examId, string exerciseId, string studentId, string answer, string bytime, string classId, int parentId, string upstatus)
        {
            ExerciseHistoryModel model = new ExerciseHistoryModel();
            model.examid = Convert.ToInt32(examId);
            model.exerciseid = Convert.ToInt32(exerciseId);
            model.studentid = Convert.ToInt32(studentId);
            model.answer = answer;
            model.bytime = bytime;
            model.classid = Convert.ToInt32(classId);
            model.parent_id = parentId;
            model.upstatus = upstatus;
            model.created = DateTime.Now;
            return new ExerciseHistoryDAL().Add(model);
        }

        /// <summary>
        /// 放弃上次的练习：删除答题记录并清除题目的使用状态
        /// </summary>
        public static void deleteHistory(int classId, int courseId)
        {
            // The DAL takes the course id first as text, while ClearStatus takes the class id
            // first.
            new ExerciseHistoryDAL().DeleteExerciseHistory(courseId.ToString(), classId.ToString());
            new ExerciseBus().ClearStatus(classId, courseId);
        }

        public static bool DeleteExerciseHistory(string courseId, string classId)
        {
            // Unlike deleteHistory, this leaves the exercise usage status as it is.
            return new ExerciseHistoryDAL().DeleteExerciseHistory(courseId, classId);
        }
    }
}
