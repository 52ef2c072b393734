/*
 * Saves and reads task completion summaries. Add appends a row on every call without replacing
 * earlier ones. GetTaskSummaryModel reads only the row with the highest id for a task and splits
 * its comma-joined student lists into arrays. DeleteTaskSummary removes a task's rows of one task
 * type. Counts and rates are kept as strings exactly as the model carries them.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SQLite;
using DBUtility;
using Model.Task;
namespace DAL
{
	/// <summary>
	/// 数据访问类:TaskSummary（任务完成概况）
	/// </summary>
	public class TaskSummaryDAL
	{
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(TaskSummary model)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("insert into TaskSummary(taskId,taskType,finished,unfinished,finishedRate,total,finishedList,unfinishedList,addtime)");
			strSql.Append(" values (@taskId,@taskType,@finished,@unfinished,@finishedRate,@total,@finishedList,@unfinishedList,@addtime)");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@taskId", DbType.Int32,8),
					new SQLiteParameter("@taskType", DbType.Int32,8),
					new SQLiteParameter("@finished", DbType.String),
					new SQLiteParameter("@unfinished", DbType.String),
					new SQLiteParameter("@finishedRate", DbType.String),
					new SQLiteParameter("@total", DbType.String),
					new SQLiteParameter("@finishedList", DbType.String),
					new SQLiteParameter("@unfinishedList", DbType.String),
					new SQLiteParameter("@addtime", DbType.String)};
			parameters[0].Value = model.taskId;
			// taskType is stored as its integer value, matching the cast back in
			// GetTaskSummaryModel and the int that DeleteTaskSummary filters on.
			parameters[1].Value = (int)model.taskType;
			parameters[2].Value = model.finished;
			parameters[3].Value = model.unfinished;
			parameters[4].Value = model.finishedRate;
			parameters[5].Value = model.total;
			parameters[6].Value = model.finishedList;
			parameters[7].Value = model.unfinishedList;
			parameters[8].Value = model.addtime;
			return DbHelperSQLite.ExecuteSql(strSql.ToString(), parameters) > 0;
		}

		/// <summary>
		/// 得到任务的概况，没有时为 null
		/// </summary>
		public TaskSummary GetTaskSummaryModel(int taskId)
		{
			SQLiteParameter[] parameters = { new SQLiteParameter("@taskId", DbType.Int32,8) };
			parameters[0].Value = taskId;
			// Several summaries may exist for one task; ordering by id descending with limit 1
			// picks the one with the highest id. taskType plays no part in this lookup.
			DataSet ds = DbHelperSQLite.Query("select * from TaskSummary where taskId=@taskId order by id desc limit 1", parameters);
			if (ds.Tables[0].Rows.Count == 0)
			{
				return null;
			}
			DataRow row = ds.Tables[0].Rows[0];
			TaskSummary model = new TaskSummary();
			model.id = Convert.ToInt32(row["id"]);
			model.taskId = Convert.ToInt32(row["taskId"]);
			// The stored integer is cast straight back to Enum_TaskType; a cast from int does not
			// check that the value names a member.
			model.taskType = (Model.Enum.Enum_TaskType)Convert.ToInt32(row["taskType"]);
			model.finished = row["finished"].ToString();
			model.unfinished = row["unfinished"].ToString();
			model.finishedRate = row["finishedRate"].ToString();
			model.total = row["total"].ToString();
			model.finishedList = row["finishedList"].ToString();
			model.unfinishedList = row["unfinishedList"].ToString();
			model.addtime = row["addtime"].ToString();
			// Empty entries are dropped, so "3,,5," gives ["3","5"], and an empty or null column
			// gives an empty array rather than one empty string.
			model.finished_list = model.finishedList.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
			model.unfinished_list = model.unfinishedList.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
			return model;
		}

		/// <summary>
		/// 删除任务的概况
		/// </summary>
		public bool DeleteTaskSummary(int taskId, int taskType)
		{
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@taskId", DbType.Int32,8),
					new SQLiteParameter("@taskType", DbType.Int32,8)};
			parameters[0].Value = taskId;
			parameters[1].Value = taskType;
			// Both taskId and taskType must match; the result is false when no summary of that
			// type exists.
			return DbHelperSQLite.ExecuteSql("delete from TaskSummary where taskId=@taskId and taskType=@taskType", parameters) > 0;
		}
	}
}
