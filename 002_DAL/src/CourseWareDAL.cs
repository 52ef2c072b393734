/*
 * Reads and updates locally recorded courseware rows, keyed by courseware id, course (task_id) and
 * class. GetListByCourse turns each matching row into a CourseWareModel through DataRowToModel.
 * Update rewrites a row's title, path, remote and stat. ExistsCourseWaresStat checks whether a
 * course has a courseware marked with the Downloaded value of Enum_CourseWares_Stat for a class.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SQLite;
using DBUtility;
using Model;
namespace DAL
{
	/// <summary>
	/// 数据访问类:CourseWares（课程的课件，每个班级一行）
	/// </summary>
	public class CourseWareDAL
	{
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select id,task_id,classid,title,path,remote,stat,created,updated FROM CourseWares ");
			// strWhere is appended after "where" exactly as given. A blank or whitespace-only
			// string returns every row, and a null one throws on Trim.
			if (strWhere.Trim() != "")
			{
				strSql.Append(" where " + strWhere);
			}
			return DbHelperSQLite.Query(strSql.ToString());
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public CourseWareModel DataRowToModel(DataRow row)
		{
			// Every column, ids included, becomes a string, and a null column becomes an empty
			// string, so the model never holds DBNull.
			return new CourseWareModel(row["id"].ToString(), row["task_id"].ToString(), row["classid"].ToString(), row["title"].ToString(),
				row["path"].ToString(), row["remote"].ToString(), row["stat"].ToString(), row["created"].ToString(), row["updated"].ToString());
		}

		/// <summary>
		/// 更新一条数据（按课件、课程和班级）
		/// </summary>
		public bool Update(CourseWareModel model)
		{
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@title", DbType.String),
					new SQLiteParameter("@path", DbType.String),
					new SQLiteParameter("@remote", DbType.String),
					new SQLiteParameter("@stat", DbType.String),
					new SQLiteParameter("@id", DbType.String),
					new SQLiteParameter("@task_id", DbType.String),
					new SQLiteParameter("@classid", DbType.String)};
			parameters[0].Value = model.Title;
			parameters[1].Value = model.Path;
			parameters[2].Value = model.Remote;
			parameters[3].Value = model.Stat;
			parameters[4].Value = model.Id;
			parameters[5].Value = model.Task_Id;
			parameters[6].Value = model.ClassId;
			// id, task_id and classid must all match, because a courseware has one row per class.
			// The result is false when no such row exists, and created and updated are left
			// unchanged.
			return DbHelperSQLite.ExecuteSql("update CourseWares set title=@title,path=@path,remote=@remote,stat=@stat where id=@id and task_id=@task_id and classid=@classid", parameters) > 0;
		}

		/// <summary>
		/// 课程在班级中的课件
		/// </summary>
		public List<CourseWareModel> GetListByCourse(int task_id, string classid)
		{
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@task_id", DbType.Int32,8),
					new SQLiteParameter("@classid", DbType.String)};
			parameters[0].Value = task_id;
			parameters[1].Value = classid;
			List<CourseWareModel> list = new List<CourseWareModel>();
			// No order is given, so rows come back in whatever order SQLite returns them; an
			// unknown course or class gives an empty list.
			foreach (DataRow row in DbHelperSQLite.Query("select id,task_id,classid,title,path,remote,stat,created,updated FROM CourseWares where task_id=@task_id and classid=@classid", parameters).Tables[0].Rows)
			{
				list.Add(DataRowToModel(row));
			}
			return list;
		}

		/// <summary>
		/// 该课程在该班级的课件是否已下载
		/// </summary>
		public bool ExistsCourseWaresStat(int task_id, string classid)
		{
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@task_id", DbType.Int32,8),
					new SQLiteParameter("@classid", DbType.String),
					new SQLiteParameter("@stat", DbType.String)};
			parameters[0].Value = task_id;
			parameters[1].Value = classid;
			// The enum is cast to int and then written as a string, because stat is bound and
			// compared as text.
			parameters[2].Value = ((int)Model.Enum.Enum_CourseWares_Stat.Downloaded).ToString();
			// Only rows in the Downloaded state are counted, so other coursewares of the same
			// course in other states do not change the answer.
			return DbHelperSQLite.Exists("select count(1) from CourseWares where task_id=@task_id and classid=@classid and stat=@stat", parameters);
		}
	}
}
