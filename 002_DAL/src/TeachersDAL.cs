/*
 * Keeps one row per login name for teachers who have signed in, so a later offline login can find
 * them. Add replaces any earlier row with the same UserName, and GetModelByUserName returns the
 * first matching row or null.
 */
using System;
using System.Data;
using System.Data.SQLite;
using DBUtility;
using Model;
namespace DAL
{
	/// <summary>
	/// 数据访问类:Teachers（登录过的教师，离线登录用）
	/// </summary>
	public class TeachersDAL
	{
		/// <summary>
		/// 按登录名保存（已有则替换）
		/// </summary>
		public bool Add(Teachers model)
		{
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@id", DbType.Int32,8),
					new SQLiteParameter("@UserName", DbType.String),
					new SQLiteParameter("@TeacherName", DbType.String)};
			parameters[0].Value = model.id;
			parameters[1].Value = model.UserName;
			parameters[2].Value = model.TeacherName;
			// The delete and the insert are sent together in one command. Deleting by UserName
			// first leaves one row per login through this method, even when the id for the same
			// login changes.
			return DbHelperSQLite.ExecuteSql("delete from Teachers where UserName=@UserName;insert into Teachers(id,UserName,TeacherName) values (@id,@UserName,@TeacherName)", parameters) > 0;
		}

		/// <summary>
		/// 按登录名取教师，没有时为 null
		/// </summary>
		public Teachers GetModelByUserName(string userName)
		{
			SQLiteParameter[] parameters = { new SQLiteParameter("@UserName", DbType.String) };
			parameters[0].Value = userName;
			DataSet ds = DbHelperSQLite.Query("select id,UserName,TeacherName from Teachers where UserName=@UserName", parameters);
			if (ds.Tables[0].Rows.Count == 0)
			{
				return null;
			}
			DataRow row = ds.Tables[0].Rows[0];
			Teachers model = new Teachers();
			// An empty id column leaves model.id at its default instead of passing a null to
			// Convert.ToInt32.
			if (row["id"].ToString() != "")
			{
				model.id = Convert.ToInt32(row["id"]);
			}
			model.UserName = row["UserName"].ToString();
			model.TeacherName = row["TeacherName"].ToString();
			return model;
		}
	}
}
