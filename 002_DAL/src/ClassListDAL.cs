/*
 * Keeps a local SQLite copy of each teacher's classes and students, including which answer device
 * (hid) each student is bound to. ReplaceTeacherClasses wipes and reloads a teacher's rows with
 * upstatus 0. SetUpStatus later flags a class, and GetTeacherClasses with onlyChanged returns just
 * the classes whose upstatus is 1, each filled with its students through GetStudents. UpdateBind
 * and ClearBindInfoByClass edit bindings on Students rows. Those rows are tied to a class by
 * classId and carry no teacher column, so a teacher reaches them only through Classes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using DBUtility;
using Model;
namespace DAL
{
	/// <summary>
	/// 数据访问类:Classes 与 Students（教师的班级、学生和答题器绑定）
	/// upstatus 为 1 的班级有本地改动的绑定，尚未提交到平台
	/// </summary>
	public class ClassListDAL
	{
		/// <summary>
		/// 用平台的数据替换该教师的班级和学生
		/// </summary>
		public void ReplaceTeacherClasses(string teacherId, List<ClassListModel> classes)
		{
			// Students rows are deleted first, through a subquery on this teacher's classes,
			// because once the Classes rows are gone that subquery could no longer find which
			// students belonged to the teacher.
			SQLiteParameter[] parameters = { new SQLiteParameter("@teacherid", DbType.Int32,8) };
			parameters[0].Value = Convert.ToInt32(teacherId);
			DbHelperSQLite.ExecuteSql("delete from Students where classId in (select ClassID from Classes where teacherid=@teacherid);delete from Classes where teacherid=@teacherid", parameters);
			// Each class is inserted with upstatus 0 so freshly downloaded data is not reported as
			// unsubmitted local changes. An empty list just leaves the teacher with no classes.
			foreach (ClassListModel item in classes)
			{
				SQLiteParameter[] classParms = {
						new SQLiteParameter("@ClassID", DbType.String),
						new SQLiteParameter("@ClassName", DbType.String),
						new SQLiteParameter("@teacherid", DbType.Int32,8),
						new SQLiteParameter("@uptime", DbType.String),
						new SQLiteParameter("@MD5", DbType.String)};
				classParms[0].Value = item.ClassID;
				classParms[1].Value = item.ClassName;
				classParms[2].Value = Convert.ToInt32(teacherId);
				classParms[3].Value = item.uptime;
				classParms[4].Value = item.MD5;
				DbHelperSQLite.ExecuteSql("insert into Classes(ClassID,ClassName,teacherid,upstatus,uptime,MD5) values (@ClassID,@ClassName,@teacherid,0,@uptime,@MD5)", classParms);
				foreach (StudentModel student in item.StudentCollection)
				{
					SQLiteParameter[] studentParms = {
							new SQLiteParameter("@StudentID", DbType.String),
							new SQLiteParameter("@StudentName", DbType.String),
							new SQLiteParameter("@classId", DbType.Int32,8),
							new SQLiteParameter("@hid", DbType.String),
							new SQLiteParameter("@bindtime", DbType.String),
							new SQLiteParameter("@bindpeople", DbType.String)};
					studentParms[0].Value = student.StudentID;
					studentParms[1].Value = student.StudentName;
					// ClassID is a string on the model but stored as the integer classId of
					// Students, so every ClassID must parse as an integer; Convert.ToInt32 throws
					// FormatException otherwise.
					studentParms[2].Value = Convert.ToInt32(item.ClassID);
					// An empty hid is written as null, which is how UpdateBind and
					// ClearBindInfoByClass leave unbound students.
					studentParms[3].Value = string.IsNullOrEmpty(student.hid) ? null : student.hid;
					studentParms[4].Value = student.bindtime;
					studentParms[5].Value = student.bindpeople;
					DbHelperSQLite.ExecuteSql("insert into Students(StudentID,StudentName,classId,hid,bindtime,bindpeople) values (@StudentID,@StudentName,@classId,@hid,@bindtime,@bindpeople)", studentParms);
				}
			}
		}

		/// <summary>
		/// 教师的班级（含学生）；upstatus 为 1 时只取未提交的
		/// </summary>
		public List<ClassListModel> GetTeacherClasses(string teacherId, bool onlyChanged)
		{
			SQLiteParameter[] parameters = { new SQLiteParameter("@teacherid", DbType.Int32,8) };
			parameters[0].Value = Convert.ToInt32(teacherId);
			// The upstatus filter is added only when onlyChanged is true. Ordering by rowid
			// returns classes in insertion order, which after ReplaceTeacherClasses is the order
			// of the list passed in.
			string sql = "select ClassID,ClassName,teacherid,upstatus,uptime,MD5 from Classes where teacherid=@teacherid" + (onlyChanged ? " and upstatus=1" : "") + " order by rowid";
			List<ClassListModel> list = new List<ClassListModel>();
			foreach (DataRow row in DbHelperSQLite.Query(sql, parameters).Tables[0].Rows)
			{
				// Students are loaded with a separate GetStudents query per class, unbound ones
				// included, so the stored ClassID must convert to an integer here as well.
				ClassListModel model = new ClassListModel(row["ClassID"].ToString(), row["ClassName"].ToString(), GetStudents(Convert.ToInt32(row["ClassID"]), false));
				model.teacherid = Convert.ToInt32(row["teacherid"]);
				model.upstatus = Convert.ToInt32(row["upstatus"]);
				// uptime and MD5 come back as empty strings when the columns are null, since
				// DBNull.ToString() returns an empty string.
				model.uptime = row["uptime"].ToString();
				model.MD5 = row["MD5"].ToString();
				list.Add(model);
			}
			return list;
		}

		/// <summary>
		/// 标记班级有本地改动
		/// </summary>
		public bool SetUpStatus(string classId, string teacherId, int upstatus)
		{
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@upstatus", DbType.Int32,8),
					new SQLiteParameter("@uptime", DbType.String),
					new SQLiteParameter("@ClassID", DbType.String),
					new SQLiteParameter("@teacherid", DbType.Int32,8)};
			// Any value is stored, but only upstatus 1 is picked up by GetTeacherClasses with
			// onlyChanged. uptime is overwritten with the current local time in yyyy-MM-dd
			// HH:mm:ss form on every call.
			parameters[0].Value = upstatus;
			parameters[1].Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
			parameters[2].Value = classId;
			parameters[3].Value = Convert.ToInt32(teacherId);
			// Both ClassID and teacherid must match, so the result is false when the class belongs
			// to another teacher or does not exist.
			return DbHelperSQLite.ExecuteSql("update Classes set upstatus=@upstatus,uptime=@uptime where ClassID=@ClassID and teacherid=@teacherid", parameters) > 0;
		}

		/// <summary>
		/// 班级的学生；onlyBound 时只取已绑定答题器的
		/// </summary>
		public List<StudentModel> GetStudents(int classId, bool onlyBound)
		{
			SQLiteParameter[] parameters = { new SQLiteParameter("@classId", DbType.Int32,8) };
			parameters[0].Value = classId;
			// A student counts as bound only when hid is neither null nor an empty string; ifnull
			// turns a null hid into '' so one comparison covers both. Rows come back in insertion
			// order.
			string sql = "select StudentID,StudentName,classId,hid,bindtime,bindpeople from Students where classId=@classId" + (onlyBound ? " and ifnull(hid,'')<>''" : "") + " order by rowid";
			List<StudentModel> list = new List<StudentModel>();
			foreach (DataRow row in DbHelperSQLite.Query(sql, parameters).Tables[0].Rows)
			{
				StudentModel model = new StudentModel(row["StudentID"].ToString(), row["StudentName"].ToString());
				model.classId = Convert.ToInt32(row["classId"]);
				// A null hid, bindtime or bindpeople reads back as an empty string, so an unbound
				// student's hid here is "" rather than null.
				model.hid = row["hid"].ToString();
				model.bindtime = row["bindtime"].ToString();
				model.bindpeople = row["bindpeople"].ToString();
				list.Add(model);
			}
			return list;
		}

		/// <summary>
		/// 清除班级全部绑定
		/// </summary>
		public int ClearBindInfoByClass(string classId)
		{
			SQLiteParameter[] parameters = { new SQLiteParameter("@classId", DbType.Int32,8) };
			parameters[0].Value = Convert.ToInt32(classId);
			// Every student in the class is unbound in one statement. The ExecuteSql result is
			// returned as is instead of being turned into a bool as in SetUpStatus.
			return DbHelperSQLite.ExecuteSql("update Students set hid=null,bindtime=null,bindpeople=null where classId=@classId", parameters);
		}

		/// <summary>
		/// 绑定（hid 为 null 时解绑）学生的答题器
		/// </summary>
		public int UpdateBind(string studentId, string classId, string hid, string bindPeople)
		{
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@hid", DbType.String),
					new SQLiteParameter("@bindtime", DbType.String),
					new SQLiteParameter("@bindpeople", DbType.String),
					new SQLiteParameter("@StudentID", DbType.String),
					new SQLiteParameter("@classId", DbType.String)};
			// Passing hid null clears the binding and its bindtime. Any other hid, even an empty
			// string, is stamped with the current time, and bindPeople is written as given in both
			// cases.
			parameters[0].Value = hid;
			parameters[1].Value = hid == null ? null : DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
			parameters[2].Value = bindPeople;
			parameters[3].Value = studentId;
			parameters[4].Value = classId;
			// When classId is null the class condition is always true, so the student is matched
			// by StudentID in every class; otherwise only that class's row changes. For example,
			// UpdateBind("12", null, null, p) unbinds student 12 in every class that lists them.
			return DbHelperSQLite.ExecuteSql("update Students set hid=@hid,bindtime=@bindtime,bindpeople=@bindpeople where StudentID=@StudentID and (@classId is null or classId=@classId)", parameters);
		}
	}
}
