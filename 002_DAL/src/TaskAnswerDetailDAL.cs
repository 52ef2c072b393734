/*
 * Stores and reads the per-student answer records of a task and summarizes subjective-question
 * scores. Add writes one record per call, and GetTaskAnswerDetailList reads the records for one
 * question. DeleteTaskAnswerDetail drops all records of a task. getSubjectiveQuestionStatistical
 * groups a question's records by reviewScore and sets each group against the task's student count
 * in TaskStudent.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SQLite;
using DBUtility;
using Model.Task;
using Model.Report;
namespace DAL
{
	/// <summary>
	/// 数据访问类:TaskAnswerDetail（任务的学生答题记录）
	/// </summary>
	public class TaskAnswerDetailDAL
	{
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(TaskAnswerDetail model)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("insert into TaskAnswerDetail(taskid,questionid,studentId,name,answer,isCorrect,reviewScore,reviewMsg,answerPicUrl)");
			strSql.Append(" values (@taskid,@questionid,@studentId,@name,@answer,@isCorrect,@reviewScore,@reviewMsg,@answerPicUrl)");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@taskid", DbType.Int32,8),
					new SQLiteParameter("@questionid", DbType.Int32,8),
					new SQLiteParameter("@studentId", DbType.Int32,8),
					new SQLiteParameter("@name", DbType.String),
					new SQLiteParameter("@answer", DbType.String),
					new SQLiteParameter("@isCorrect", DbType.String),
					new SQLiteParameter("@reviewScore", DbType.String),
					new SQLiteParameter("@reviewMsg", DbType.String),
					new SQLiteParameter("@answerPicUrl", DbType.String)};
			// taskid, questionid and studentId are bound as integers while answer, isCorrect,
			// reviewScore and the rest stay strings; id is not written here.
			parameters[0].Value = model.taskid;
			parameters[1].Value = model.questionid;
			parameters[2].Value = model.studentId;
			parameters[3].Value = model.name;
			parameters[4].Value = model.answer;
			parameters[5].Value = model.isCorrect;
			parameters[6].Value = model.reviewScore;
			parameters[7].Value = model.reviewMsg;
			parameters[8].Value = model.answerPicUrl;
			return DbHelperSQLite.ExecuteSql(strSql.ToString(), parameters) > 0;
		}

		/// <summary>
		/// 删除任务的全部答题记录
		/// </summary>
		public bool DeleteTaskAnswerDetail(int taskId)
		{
			SQLiteParameter[] parameters = { new SQLiteParameter("@taskid", DbType.Int32,8) };
			parameters[0].Value = taskId;
			// The result is false when ExecuteSql reports no affected rows, for example when the
			// task has no records.
			return DbHelperSQLite.ExecuteSql("delete from TaskAnswerDetail where taskid=@taskid", parameters) > 0;
		}

		/// <summary>
		/// 任务中一道题的答题记录
		/// </summary>
		public List<TaskAnswerDetail> GetTaskAnswerDetailList(int taskId, int questionid)
		{
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@taskid", DbType.Int32,8),
					new SQLiteParameter("@questionid", DbType.Int32,8)};
			parameters[0].Value = taskId;
			parameters[1].Value = questionid;
			List<TaskAnswerDetail> list = new List<TaskAnswerDetail>();
			// Rows come back in no set order. id, taskid, questionid and studentId go through
			// Convert.ToInt32, which throws on a null column, while the string columns turn null
			// into "".
			foreach (DataRow row in DbHelperSQLite.Query("select * from TaskAnswerDetail where taskid=@taskid and questionid=@questionid", parameters).Tables[0].Rows)
			{
				list.Add(new TaskAnswerDetail
				{
					id = Convert.ToInt32(row["id"]),
					taskid = Convert.ToInt32(row["taskid"]),
					questionid = Convert.ToInt32(row["questionid"]),
					studentId = Convert.ToInt32(row["studentId"]),
					name = row["name"].ToString(),
					answer = row["answer"].ToString(),
					isCorrect = row["isCorrect"].ToString(),
					reviewScore = row["reviewScore"].ToString(),
					reviewMsg = row["reviewMsg"].ToString(),
					answerPicUrl = row["answerPicUrl"].ToString()
				});
			}
			return list;
		}

		/// <summary>
		/// 主观题按评分统计人数（每个评分一条）
		/// </summary>
		public List<SubjectiveQuestionStatisticalBar> getSubjectiveQuestionStatistical(int questionId, int taskId)
		{
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@taskid", DbType.Int32,8),
					new SQLiteParameter("@questionid", DbType.Int32,8)};
			parameters[0].Value = taskId;
			parameters[1].Value = questionId;
			// Each group is one reviewScore. amount counts distinct students, so a student with
			// two records under the same score counts once, and total is the task's TaskStudent
			// row count, repeated on every group. Example: records (s1,5), (s2,5), (s2,5), (s3,3)
			// with 4 task students give "3分" 1 of 4 and "5分" 2 of 4.
			string sql = "select reviewScore, count(distinct studentId) as amount, (select count(1) from TaskStudent where taskid=@taskid) as total"
				+ " from TaskAnswerDetail where taskid=@taskid and questionid=@questionid group by reviewScore order by reviewScore";
			List<SubjectiveQuestionStatisticalBar> list = new List<SubjectiveQuestionStatisticalBar>();
			foreach (DataRow row in DbHelperSQLite.Query(sql, parameters).Tables[0].Rows)
			{
				list.Add(new SubjectiveQuestionStatisticalBar
				{
					QuestionId = questionId,
					Score = row["reviewScore"].ToString(),
					BarTitle = row["reviewScore"].ToString() + "分",
					SelectedStudentAmount = Convert.ToInt32(row["amount"]),
					TotalStudentAmount = Convert.ToInt32(row["total"])
				});
			}
			return list;
		}
	}
}
