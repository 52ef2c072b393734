/*
 * Stores and reads task rows in the SQLite TaskInfo table. Add writes one row and AddList loops
 * over it. Update rewrites every column of the row with a given id, while UpdateTaskInfoDownloaded
 * changes only downloaded, matching on teacher, class, task id and task type. GetTaskInfoList and
 * DeleteTaskInfo address the same set of rows by teacher, class and task type. Reads map rows
 * through DataRowToModel, and each call builds fresh SQL and named parameters for DbHelperSQLite.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SQLite;
using DBUtility;
using System.Collections.Generic;
using Comm;
namespace DAL
{
	/// <summary>
	/// 任务表
	/// </summary>
	public class TaskInfoDAL
	{
		#region  BasicMethod
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(Model.Task.TaskInfoModel model)
		{
			// Column names and @ names are listed in the same order. The id column is not written
			// here, although Update later matches on it.
			StringBuilder strSql=new StringBuilder();
            strSql.Append("insert into TaskInfo(");
            strSql.Append("classId,addtime,downloaded,teacherid,taskId,taskType,title,startTime,endTime,finished,total");
			strSql.Append(") values (");
			strSql.Append("@classId,@addtime,@downloaded,@teacherid,@taskId,@taskType,@title,@startTime,@endTime,@finished,@total");
			strSql.Append(") ");
			// The size 8 on the Int32 entries does not affect binding by name. What matters is
			// that each name is unique and matches the SQL.
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@classId", DbType.Int32,8),
					new SQLiteParameter("@addtime", DbType.String),
					new SQLiteParameter("@downloaded", DbType.Int32,8),
					new SQLiteParameter("@teacherid", DbType.Int32,8),
					new SQLiteParameter("@taskId", DbType.Int32,8),
					new SQLiteParameter("@taskType", DbType.Int32,8),
					new SQLiteParameter("@title", DbType.String),
					new SQLiteParameter("@startTime", DbType.String),
					new SQLiteParameter("@endTime", DbType.String),
					new SQLiteParameter("@finished", DbType.String),
					new SQLiteParameter("@total", DbType.String)};
			// Assignment follows the array above. For example, index 4 is @taskId, index 5 is
			// @taskType, and index 10 is @total.
			parameters[0].Value = model.classId;
			parameters[1].Value = model.addtime;
			parameters[2].Value = model.downloaded;
			parameters[3].Value = model.teacherid;
			parameters[4].Value = model.taskId;
			parameters[5].Value = model.taskType;
			parameters[6].Value = model.title;
			parameters[7].Value = model.startTime;
			parameters[8].Value = model.endTime;
			parameters[9].Value = model.finished;
			parameters[10].Value = model.total;
			// True means at least one row was inserted. No exception is caught here.
			int rows=DbHelperSQLite.ExecuteSql(strSql.ToString(),parameters);
			if (rows > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
        public bool Update(Model.Task.TaskInfoModel model)
		{
            // Every column except id is overwritten from the model, including taskId. A caller
            // must fill all fields, not only the changed ones, because an unset field is written
            // as its default.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TaskInfo set ");
			strSql.Append(" classId = @classId , ");
			strSql.Append(" addtime = @addtime , ");
			strSql.Append(" downloaded = @downloaded , ");
			strSql.Append(" teacherid = @teacherid , ");
			strSql.Append(" taskId = @taskId , ");
			strSql.Append(" taskType = @taskType , ");
			strSql.Append(" title = @title , ");
			strSql.Append(" startTime = @startTime , ");
			strSql.Append(" endTime = @endTime , ");
			strSql.Append(" finished = @finished , ");
			strSql.Append(" total = @total  ");
			strSql.Append(" where id=@id ");
			// @id is first in this array but last in the SQL. Binding by name makes that harmless,
			// but the assignments below rely on index 0 being @id.
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@id", DbType.Int32,8),
					new SQLiteParameter("@classId", DbType.Int32,8),
					new SQLiteParameter("@addtime", DbType.String),
					new SQLiteParameter("@downloaded", DbType.Int32,8),
					new SQLiteParameter("@teacherid", DbType.Int32,8),
					new SQLiteParameter("@taskId", DbType.Int32,8),
					new SQLiteParameter("@taskType", DbType.Int32,8),
					new SQLiteParameter("@title", DbType.String),
					new SQLiteParameter("@startTime", DbType.String),
					new SQLiteParameter("@endTime", DbType.String),
					new SQLiteParameter("@finished", DbType.String),
					new SQLiteParameter("@total", DbType.String)};
			// Index 0 is @id, so the indexes here are one higher than in Add. For example, @total
			// is index 11 here and index 10 there.
			parameters[0].Value = model.id;
			parameters[1].Value = model.classId;
			parameters[2].Value = model.addtime;
			parameters[3].Value = model.downloaded;
			parameters[4].Value = model.teacherid;
			parameters[5].Value = model.taskId;
			parameters[6].Value = model.taskType;
			parameters[7].Value = model.title;
			parameters[8].Value = model.startTime;
			parameters[9].Value = model.endTime;
			parameters[10].Value = model.finished;
			parameters[11].Value = model.total;

			int rows=DbHelperSQLite.ExecuteSql(strSql.ToString(),parameters);
			// False means no row had that id.
			if (rows > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
        /// <summary>
        /// 更新下载状态
        /// </summary>
        public bool UpdateTaskInfoDownloaded(int teacherid,int classId,int taskId,int taskType,int downloaded)
        {
            // Only the downloaded column changes, and all four key values must match. The method
            // returns true when at least one row was updated.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TaskInfo set ");
            strSql.Append(" downloaded = @downloaded ");
            strSql.Append(" where teacherid=@teacherid and taskId = @taskId and  classId = @classId and taskType = @taskType ");
            // The array order differs from the WHERE clause. The assignments below follow the
            // array: index 0 is @classId, index 1 is @downloaded, and so on.
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@classId", DbType.Int32,8),
					new SQLiteParameter("@downloaded", DbType.Int32,8),
					new SQLiteParameter("@teacherid", DbType.Int32,8),
					new SQLiteParameter("@taskId", DbType.Int32,8),
					new SQLiteParameter("@taskType", DbType.Int32,8)
          };
            parameters[0].Value = classId;
            parameters[1].Value = downloaded;
            parameters[2].Value = teacherid;
            parameters[3].Value = taskId;
            parameters[4].Value = taskType;
            return DbHelperSQLite.ExecuteSql(strSql.ToString(), parameters) > 0;
        }

        /// <summary>
        /// 批量添加
        /// </summary>
        /// <param name="taskList"></param>
        public void AddList(List<Model.Task.TaskInfoModel> taskList)
        {
            // Each task is inserted with its own statement. Add's results are discarded and
            // nothing is returned, so the caller cannot tell which inserts affected a row. An
            // exception stops the loop after the rows already added.
            foreach (Model.Task.TaskInfoModel m in taskList)
            {
                Add(m);
            }
        }

        /// <summary>
        /// 获取任务列表
        /// </summary>
        /// <param name="teacherId"></param>
        /// <param name="classId"></param>
        /// <param name="taskType"></param>
        /// <returns></returns>
        public List<Model.Task.TaskInfoModel> GetTaskInfoList(string teacherId, string classId,int taskType)
        {
            // The result is an empty list, never null, when no task matches.
            List<Model.Task.TaskInfoModel> list = new List<Model.Task.TaskInfoModel>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from TaskInfo ");
            strSql.Append(" where teacherid=@teacherId and classId=@classId and TaskType=@TaskType ");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@teacherId", DbType.Int32,8),
					new SQLiteParameter("@classId", DbType.Int32,8),
                    new SQLiteParameter("@TaskType", DbType.Int32,8)			};

            parameters[0].Value = teacherId;
            parameters[1].Value = classId;
            parameters[2].Value = taskType;
 
           
            // Rows are mapped in the order SQLite returns them, since the query has no ORDER BY.
            DataSet ds = DbHelperSQLite.Query(strSql.ToString(),parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    list.Add(DataRowToModel(row));
                }
            }
            return list;
        }

        /// <summary>
        /// 删除任务
        /// </summary>
        /// <param name="teacherId"></param>
        /// <param name="classId"></param>
        /// <param name="taskType"></param>
        /// <returns></returns>
        public bool DeleteTaskInfo(string teacherId, string classId,int taskType)
        {
            // Removes every task row of the given teacher, class and type, which is the same set
            // GetTaskInfoList reads. False means nothing matched.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TaskInfo ");
            strSql.Append(" where teacherid=@teacherId and classId=@classId and TaskType=@TaskType ");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@teacherId", DbType.Int32,8),
					new SQLiteParameter("@classId", DbType.Int32,8),
                    new SQLiteParameter("@TaskType", DbType.Int32,8)			};

            parameters[0].Value = teacherId;
            parameters[1].Value = classId;
            parameters[2].Value = taskType;
            int rows = DbHelperSQLite.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

          /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Model.Task.TaskInfoModel GetModel(int taskId)
        {
            // The lookup is by taskId, not by the row id used in Update. If several rows share a
            // taskId, only the first row returned is mapped. When none match, the result is null.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select id, classId, addtime, downloaded, teacherid, taskId, taskType, title, startTime, endTime, finished, total  ");
            strSql.Append("  from TaskInfo ");
            strSql.Append(" where taskId=@taskId");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@taskId", DbType.Int32,4)			};
            parameters[0].Value = taskId;
            DataSet ds = DbHelperSQLite.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            }
            else
            {
                return null;
            }
        }
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Model.Task.TaskInfoModel DataRowToModel(DataRow row)
		{
			// Unlike the TaskExerciseDAL mapper, this returns null for a null row. A NULL integer
			// cell turns into "" through DBNull's ToString(), so the empty check leaves that field
			// at its default.
			if (row != null)
			{
                Model.Task.TaskInfoModel model = new Model.Task.TaskInfoModel();
                if (row["id"].ToString() != "")
                {
                    model.id = int.Parse(row["id"].ToString());
                }
                if (row["classId"].ToString() != "")
                {
                    model.classId = int.Parse(row["classId"].ToString());
                }
                // Text columns are copied directly, so a NULL value becomes "".
                model.addtime = row["addtime"].ToString();
                if (row["downloaded"].ToString() != "")
                {
                    model.downloaded = int.Parse(row["downloaded"].ToString());
                }
                if (row["teacherid"].ToString() != "")
                {
                    model.teacherid = int.Parse(row["teacherid"].ToString());
                }
                if (row["taskId"].ToString() != "")
                {
                    model.taskId = int.Parse(row["taskId"].ToString());
                }
                if (row["taskType"].ToString() != "")
                {
                    // taskType comes from CommHelp.ParseEnumName for Enum_TaskType, applied to the
                    // stored text. For example, a stored 2 is passed as "2".
                    model.taskType = CommHelp.ParseEnumName<Model.Enum.Enum_TaskType>(row["taskType"].ToString());
                }
                model.title = row["title"].ToString();
                model.startTime = row["startTime"].ToString();
                model.endTime = row["endTime"].ToString();
                model.finished = row["finished"].ToString();
                model.total = row["total"].ToString();
                return model;

			}
            return null;
		}

		#endregion  BasicMethod
	}
}
