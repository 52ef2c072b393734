/*
 * Manages the SQLite TaskStudent table, which ties a task id to a student id and name. Rows are
 * added singly or through AddList, and Update rewrites the row with a given id. Rows are removed
 * by id, by a comma-separated id list, or by task id. GetModel and GetTaskStudentList read the
 * same five columns and map them through the private DataRowToModel. Each method builds its own
 * SQL with named parameters for DbHelperSQLite, and nothing is kept between calls.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SQLite;
using System.Collections.Generic;
using Comm;
using Model.Task;
using DBUtility;
using Model;
namespace DAL
{
	/// <summary>
	/// 任务关联学生表
	/// </summary>
	public class TaskStudentDAL
	{
		#region  BasicMethod
		/// <summary>
		/// 增加一条数据
		/// </summary>
        public bool Add(Model.Task.TaskStudent model)
		{
			// The column list and the @ list are kept in the same order. The method returns true
			// when the insert affected a row.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into TaskStudent(");
			strSql.Append("taskid,studentid,studentname,addtime");
			strSql.Append(") values (");
			strSql.Append("@taskid,@studentid,@studentname,@addtime");
			strSql.Append(") ");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@taskid", DbType.Int32,8),
					new SQLiteParameter("@studentid", DbType.Int32,8),
					new SQLiteParameter("@studentname", DbType.String),
					new SQLiteParameter("@addtime", DbType.String)};
			parameters[0].Value = model.taskid;
			parameters[1].Value = model.studentid;
			parameters[2].Value = model.studentname;
			parameters[3].Value = model.addtime;

            return DbHelperSQLite.ExecuteSql(strSql.ToString(), parameters) > 0;
		}

        /// <summary>
        /// 增加多条
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public bool AddList(List<Model.Task.TaskStudent> list)
        {
            // The bool from each Add is ignored, so the method returns true whenever the loop
            // finishes. An exception from one insert stops the loop, and earlier rows stay.
            foreach (Model.Task.TaskStudent model in list)
            {
                Add(model);
            }
            return true;
        }


        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Model.Task.TaskStudent model)
        {
            // All four data columns are overwritten from the model, and the row is chosen by
            // model.id.
            StringBuilder strSql = new StringBuilder();
			strSql.Append("update TaskStudent set ");
			strSql.Append(" taskid = @taskid , ");
			strSql.Append(" studentid = @studentid , ");
			strSql.Append(" studentname = @studentname , ");
			strSql.Append(" addtime = @addtime  ");
			strSql.Append(" where id=@id ");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@id", DbType.Int32,8),
					new SQLiteParameter("@taskid", DbType.Int32,8),
					new SQLiteParameter("@studentid", DbType.Int32,8),
					new SQLiteParameter("@studentname", DbType.String),
					new SQLiteParameter("@addtime", DbType.String)};
			// Index 0 is @id, so each data field sits one index higher than in Add. For example,
			// @addtime is index 4 here.
			parameters[0].Value = model.id;
			parameters[1].Value = model.taskid;
			parameters[2].Value = model.studentid;
			parameters[3].Value = model.studentname;
			parameters[4].Value = model.addtime;
            return DbHelperSQLite.ExecuteSql(strSql.ToString(), parameters) > 0;
        }

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int id)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from TaskStudent ");
			strSql.Append(" where id=@id");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@id", DbType.Int32,8)			};
			parameters[0].Value = id;

			return DbHelperSQLite.ExecuteSql(strSql.ToString(),parameters)>0;
		}

        /// <summary>
        /// 删除一个任务的数据
        /// </summary>
        public bool DeleteByTaskId(int taskId)
        {

            // Removes every student link of the task. False means the task had none.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TaskStudent ");
            strSql.Append(" where taskId=@taskId");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@taskId", DbType.Int32,8)			};
            parameters[0].Value = taskId;

            return DbHelperSQLite.ExecuteSql(strSql.ToString(), parameters) > 0;
        }


		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string idlist )
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from TaskStudent ");
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            List<string> names = new List<string>();
            // A null list is treated as "". Each part is trimmed and kept only if it parses as an
            // int. For example, "3, x,7" gives @id0=3 and @id1=7, while "x" is skipped. Names are
            // numbered by the count kept so far, so they stay unique even when parts are skipped.
            foreach (string part in (idlist ?? "").Split(','))
            {
                int id;
                if (int.TryParse(part.Trim(), out id))
                {
                    string name = "@id" + names.Count;
                    names.Add(name);
                    SQLiteParameter parameter = new SQLiteParameter(name, DbType.Int32);
                    parameter.Value = id;
                    parameters.Add(parameter);
                }
            }
			// Only the generated @id names are put into the SQL text. The ids themselves reach
			// SQLite as bound parameter values.
			strSql.Append(" where ID in (" + string.Join(",", names) + ")  ");
            return DbHelperSQLite.ExecuteSql(strSql.ToString(), parameters.ToArray()) > 0;
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
        public Model.Task.TaskStudent GetModel(int id)
		{
			
			// The method returns null when no row has that id.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select id, taskid, studentid, studentname, addtime  ");
			strSql.Append("  from TaskStudent ");
            strSql.Append(" where id=@id");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@id", DbType.Int32,4)			};
			parameters[0].Value = id;

			DataSet ds=DbHelperSQLite.Query(strSql.ToString(),parameters);
			if(ds.Tables[0].Rows.Count>0)
			{
				return DataRowToModel(ds.Tables[0].Rows[0]);
			}
			else
			{
				return null;
			}
		}

        /// <summary>
        /// 获取对应作业的名称列表
        /// </summary>
        /// <param name="taskId"></param>
        /// <returns></returns>
        public List<Model.Task.TaskStudent> GetTaskStudentList(int taskId)
        {
            // The result is an empty list when the task has no students. Row order is SQLite's
            // default, since the query has no ORDER BY.
            List<Model.Task.TaskStudent> list = new List<Model.Task.TaskStudent>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select id, taskid, studentid, studentname, addtime  ");
            strSql.Append("  from TaskStudent ");
            strSql.Append(" where taskId=@taskId");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@taskId", DbType.Int32,8)			};
            parameters[0].Value = taskId;

            DataSet ds = DbHelperSQLite.Query(strSql.ToString(), parameters);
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
		/// 得到一个对象实体
		/// </summary>
		private Model.Task.TaskStudent DataRowToModel(DataRow row)
		{
			// A null row gives null. A NULL integer cell becomes "" and is skipped, leaving that
			// field at 0, while a NULL name or addtime becomes "".
			if (row != null)
			{
                Model.Task.TaskStudent model = new Model.Task.TaskStudent();
				if(row["id"].ToString()!="")
				{
					model.id=int.Parse(row["id"].ToString());
				}
				if(row["taskid"].ToString()!="")
				{
					model.taskid=int.Parse(row["taskid"].ToString());
				}
				if(row["studentid"].ToString()!="")
				{
					model.studentid=int.Parse(row["studentid"].ToString());
				}
				model.studentname=row["studentname"].ToString();
				model.addtime=row["addtime"].ToString();
				return model;
			}
            return null;
		}

		#endregion  BasicMethod
	}
}
