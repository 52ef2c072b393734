/*
 * Records local log entries and their upload state. Add writes an entry with upstatus defaulting
 * to "0", and GetList returns rows chosen by a raw condition. DataRowToModel turns a row back into
 * a logModel. Update later records one entry's upload time and status by id without touching its
 * content.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SQLite;
using DBUtility;
using Model;
namespace DAL
{
	/// <summary>
	/// 数据访问类:log（本地日志）
	/// </summary>
	public class logDAL
	{
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(logModel model)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("insert into log(content,time,teacherID,function,uptime,upstatus)");
			strSql.Append(" values (@content,@time,@teacherID,@function,@uptime,@upstatus)");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@content", DbType.String),
					new SQLiteParameter("@time", DbType.String),
					new SQLiteParameter("@teacherID", DbType.String),
					new SQLiteParameter("@function", DbType.String),
					new SQLiteParameter("@uptime", DbType.String),
					new SQLiteParameter("@upstatus", DbType.String)};
			parameters[0].Value = model.content;
			parameters[1].Value = model.time;
			parameters[2].Value = model.teacherID;
			parameters[3].Value = model.function;
			parameters[4].Value = model.uptime;
			// A null upstatus is stored as "0", so new entries start in the same state as ones
			// given "0" explicitly.
			parameters[5].Value = model.upstatus ?? "0";
			return DbHelperSQLite.ExecuteSql(strSql.ToString(), parameters) > 0;
		}

		/// <summary>
		/// 更新上传状态
		/// </summary>
		public bool Update(logModel model)
		{
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@uptime", DbType.String),
					new SQLiteParameter("@upstatus", DbType.String),
					new SQLiteParameter("@id", DbType.Int32,8)};
			parameters[0].Value = model.uptime;
			parameters[1].Value = model.upstatus;
			parameters[2].Value = model.id;
			// Only uptime and upstatus change, and the entry is found by id alone, so the model
			// must carry the id read through DataRowToModel; the result is false when no row has
			// that id.
			return DbHelperSQLite.ExecuteSql("update log set uptime=@uptime,upstatus=@upstatus where id=@id", parameters) > 0;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select id,content,time,teacherID,function,uptime,upstatus FROM log ");
			if (strWhere.Trim() != "")
			{
				// strWhere is appended after "where" exactly as given. Whitespace-only returns all
				// rows, and null throws on Trim.
				strSql.Append(" where " + strWhere);
			}
			return DbHelperSQLite.Query(strSql.ToString());
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public logModel DataRowToModel(DataRow row)
		{
			logModel model = new logModel();
			// id must be present, since Convert.ToInt32 throws on a null column, while the text
			// columns turn null into "".
			model.id = Convert.ToInt32(row["id"]);
			model.content = row["content"].ToString();
			model.time = row["time"].ToString();
			model.teacherID = row["teacherID"].ToString();
			model.function = row["function"].ToString();
			model.uptime = row["uptime"].ToString();
			model.upstatus = row["upstatus"].ToString();
			return model;
		}
	}
}
