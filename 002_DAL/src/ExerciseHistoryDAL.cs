/*
 * Reads and writes rows of the SQLite table ExerciseHistory, which holds student answers keyed by
 * exam, exercise, student and class, plus an upload flag in upstatus. Each method builds an SQL
 * string, binds values as SQLiteParameter where it uses them, and passes both to DbHelperSQLite;
 * the results come back as a success flag, a count or a DataSet. Rows with upstatus '0' are the
 * pending ones: the later queries select them per exam and class, and UpdateUploaded sets them to
 * '1'. DataRowToModel turns a row from GetModel or GetList into an ExerciseHistoryModel. Several
 * methods put caller-supplied condition text into the SQL as it is.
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
	/// 数据访问类:ExerciseHistoryDAL
	/// </summary>
	public class ExerciseHistoryDAL
	{
		public ExerciseHistoryDAL()
		{}
		#region  BasicMethod
        /// <summary>
        /// 获取最大记录数
        /// </summary>
        /// <returns></returns>
        public int GetMaxId()
        {
            // The column handed to the helper is examid, so the result comes from exam ids, not
            // from the id column that GetHistorysByexamid selects.
            return DbHelperSQLite.GetMaxID("examid", "ExerciseHistory");
        }

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int examid)
		{
			// Counts every row for the exam, whatever the student or class, so one stored answer
			// for the exam is enough to make this true.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from ExerciseHistory");
			strSql.Append(" where examid=@examid ");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@examid", DbType.Int32,8)			};
			parameters[0].Value = examid;

			return DbHelperSQLite.Exists(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(Model.ExerciseHistoryModel model)
		{
			StringBuilder strSql=new StringBuilder();
			// The column list and the placeholder list below must stay in the same order, because
			// each column takes the value in the same position.
			strSql.Append("insert into ExerciseHistory(");
			strSql.Append("examid,exerciseid,studentid,answer,bytime,upstatus,classid,created,parent_id)");
			strSql.Append(" values (");
			strSql.Append("@examid,@exerciseid,@studentid,@answer,@bytime,@upstatus,@classid,@created,@parent_id)");
			SQLiteParameter[] parameters = {					
					new SQLiteParameter("@examid", DbType.Int32,8),
					new SQLiteParameter("@exerciseid", DbType.Int32,8),
					new SQLiteParameter("@studentid", DbType.Int32,8),
									new SQLiteParameter("@answer", DbType.String),
					new SQLiteParameter("@bytime", DbType.String),
					new SQLiteParameter("@upstatus", DbType.String), new SQLiteParameter("@classid",DbType.Int32,8),
					new SQLiteParameter("@created", DbType.DateTime, 8),
                    new SQLiteParameter("@parent_id", DbType.Int32,8)};
			// Each index matches a position in the array above, so adding a column needs both a
			// new parameter there and a new assignment here.
			parameters[0].Value = model.examid;
			parameters[1].Value = model.exerciseid;
			parameters[2].Value = model.studentid;
			parameters[3].Value = model.answer;
			parameters[4].Value = model.bytime;
			parameters[5].Value = model.upstatus;
            parameters[6].Value = model.classid;
            parameters[7].Value = model.created;
            parameters[8].Value = model.parent_id;

			// True only when the insert wrote at least one row.
			int rows = DbHelperSQLite.ExecuteSql(strSql.ToString(),parameters);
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
		public bool Update(Model.ExerciseHistoryModel model)
		{
			StringBuilder strSql=new StringBuilder();
			// The WHERE clause reuses @exerciseid, @studentid and @classid, which the SET clause
			// also writes. A row is therefore matched on all four keys, and only answer, bytime
			// and upstatus actually change.
			strSql.Append("update ExerciseHistory set ");
			strSql.Append("exerciseid=@exerciseid,");
			strSql.Append("studentid=@studentid,");
			strSql.Append("answer=@answer,");
			strSql.Append("bytime=@bytime,");
			strSql.Append("upstatus=@upstatus,");
			strSql.Append("classid=@classid");
			strSql.Append(" where examid=@examid and exerciseid=@exerciseid and studentid=@studentid and classid=@classid ");
			// Seven parameters serve ten placeholders, because binding is by name and each name
			// can appear more than once in the SQL.
			SQLiteParameter[] parameters = {					
					new SQLiteParameter("@exerciseid", DbType.Int32,8),
					new SQLiteParameter("@studentid", DbType.Int32,8),					
					new SQLiteParameter("@answer", DbType.String),
					new SQLiteParameter("@bytime", DbType.String),					
					new SQLiteParameter("@upstatus", DbType.String),
					new SQLiteParameter("@examid", DbType.Int32,8),                    
					new SQLiteParameter("@classid",DbType.Int32,8)};
			parameters[0].Value = model.exerciseid;
			parameters[1].Value = model.studentid;
			parameters[2].Value = model.answer;
			parameters[3].Value = model.bytime;
			parameters[4].Value = model.upstatus;
			parameters[5].Value = model.examid;
            parameters[6].Value = model.classid;
            

			// Returns false when no row has the model's four key values, for example when the
			// record was never added.
			int rows = DbHelperSQLite.ExecuteSql(strSql.ToString(),parameters);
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
        public bool UpdateupStatus(string upstatus, string strWhere)
        {
            // Any exception, including a NullReferenceException from a null strWhere at Trim,
            // gives false. When the statement runs, the result is true even if it changed no rows.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update ExerciseHistory set upstatus=@upstatus ");

                // An empty or whitespace strWhere adds no WHERE, so every row in the table gets
                // the new upstatus.
                if (strWhere.Trim() != "")
                {
                    // strWhere must be a complete SQLite condition; @upstatus is the only
                    // parameter bound.
                    strSql.Append(" where " + strWhere);
                }
                SQLiteParameter[] parameters = {
                    new SQLiteParameter("@upstatus", DbType.String)};
                parameters[0].Value = upstatus;
                DbHelperSQLite.ExecuteSql(strSql.ToString(), parameters);
                return true;
            }
            catch
            {
                return false;
            }

        }
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int examid)
		{
			
			StringBuilder strSql=new StringBuilder();
			// Removes every row for the exam, across all students and classes.
			strSql.Append("delete from ExerciseHistory ");
			strSql.Append(" where examid=@examid ");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@examid", DbType.Int32,8)			};
			parameters[0].Value = examid;

			int rows = DbHelperSQLite.ExecuteSql(strSql.ToString(),parameters);
			if (rows > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
        public bool DeleteExerciseHistory(string examid ,string classId)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from ExerciseHistory ");
            // SQLite matches column names without regard to case, so classId here refers to the
            // same column as classid elsewhere.
            strSql.Append(" where examid=@examid and classId=@classId");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@examid", DbType.String),
                    new SQLiteParameter("@classId", DbType.String)};
            parameters[0].Value = examid;
            parameters[1].Value = classId;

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
		/// 删除一条数据
		/// </summary>
		public bool Delete(string where)
		{
			
			StringBuilder strSql=new StringBuilder();
			// "where " is always appended, so the caller must supply a non-empty condition. No
			// parameters are bound.
			strSql.Append("delete from ExerciseHistory where ");
			strSql.Append(where);

			int rows = DbHelperSQLite.ExecuteSql(strSql.ToString());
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
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string examidlist )
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from ExerciseHistory ");
			// examidlist is pasted inside the parentheses, so it must be comma-separated ids:
			// "3,5,8" gives "examid in (3,5,8)".
			strSql.Append(" where examid in ("+examidlist + ")  ");
			int rows = DbHelperSQLite.ExecuteSql(strSql.ToString());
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
		public Model.ExerciseHistoryModel GetModel(int examid)
		{
			
			StringBuilder strSql=new StringBuilder();
			// The created column is not selected here, so models from this method keep the default
			// value for created.
			strSql.Append("select examid,exerciseid,classid,studentid,answer,bytime,upstatus,parent_id ");
			strSql.Append("from ExerciseHistory ");
			strSql.Append(" where examid=@examid ");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@examid", DbType.Int32,8)			};
			parameters[0].Value = examid;

			DataSet ds=DbHelperSQLite.Query(strSql.ToString(),parameters);
			// When the exam has several rows, only the first row returned is mapped, and the query
			// has no ORDER BY. No match gives null.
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
		/// 得到一个对象实体
		/// </summary>
		public Model.ExerciseHistoryModel DataRowToModel(DataRow row)
		{
			// A null row gives a model with default values. Each other column must exist in the
			// row, because the DataRow indexer throws for unknown names. upstatus is the only
			// column checked with Columns.Contains, which lets rows from GetHistorysByexamid,
			// which lack upstatus, map too.
			Model.ExerciseHistoryModel model=new Model.ExerciseHistoryModel();
			if (row != null)
			{
				// A NULL value arrives as DBNull, whose ToString is "", so the field is skipped
				// and keeps its default.
				if(row["examid"]!=null && row["examid"].ToString()!="")
				{
					// int.Parse throws on text that is not an integer.
					model.examid=int.Parse(row["examid"].ToString());
				}
				if(row["exerciseid"]!=null && row["exerciseid"].ToString()!="")
				{
					model.exerciseid=int.Parse(row["exerciseid"].ToString());
				}
				if(row["studentid"]!=null && row["studentid"].ToString()!="")
				{
					model.studentid=int.Parse(row["studentid"].ToString());
				}
				if(row["answer"]!=null)
				{
					// A NULL answer becomes an empty string, not null; the same holds for bytime.
					model.answer=row["answer"].ToString();
				}
				if(row["bytime"]!=null)
				{
					model.bytime=row["bytime"].ToString();
				}
				if(row.Table.Columns.Contains("upstatus"))
				{
					model.upstatus=row["upstatus"].ToString();
				}
                if (row["classid"] != null && row["classid"].ToString() != "")
                {
                    model.classid = int.Parse(row["classid"].ToString());
                }

                if (row["parent_id"] != null && row["parent_id"].ToString() != "")
                {
                    model.parent_id = int.Parse(row["parent_id"].ToString());
                }
                       
			}
			return model;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			// Selects the same columns that DataRowToModel reads. An empty or whitespace strWhere
			// returns the whole table.
			strSql.Append("select examid,exerciseid,classid,studentid,answer,bytime,upstatus,parent_id ");
			strSql.Append(" FROM ExerciseHistory ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return DbHelperSQLite.Query(strSql.ToString());
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public int GetRecordCount(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) FROM ExerciseHistory ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// A null result from the helper is reported as 0.
			object obj = DbHelperSQLite.GetSingle(strSql.ToString());
			if (obj == null)
			{
				return 0;
			}
			else
			{
				return Convert.ToInt32(obj);
			}
		}
		/// <summary>
        /// 获得数据分页列表
		/// </summary>
		public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("SELECT * FROM ( ");
			// ROW_NUMBER numbers the rows from 1 in the chosen order. The outer query then keeps a
			// window of that numbering; the result also carries the extra Row column.
			strSql.Append(" SELECT ROW_NUMBER() OVER (");
			if (!string.IsNullOrEmpty(orderby.Trim()))
			{
				// orderby is prefixed with "T.", so it should be a column name with an optional
				// direction: "bytime desc" becomes "order by T.bytime desc".
				strSql.Append("order by T." + orderby);
			}
			else
			{
				strSql.Append("order by T.examid desc");
			}
			strSql.Append(")AS Row, T.*  from ExerciseHistory T ");
			if (!string.IsNullOrEmpty(strWhere.Trim()))
			{
				strSql.Append(" WHERE " + strWhere);
			}
			strSql.Append(" ) TT");
			// BETWEEN includes both ends, so startIndex 11 and endIndex 20 return ten rows, the
			// second page of ten.
			strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);

			return DbHelperSQLite.Query(strSql.ToString());
		}

        /// <summary>
        /// 根据考试id 查询 班级 获取最高版本的习题
        /// </summary>
        /// <returns></returns>
        public DataSet GetHistorysByexamid(string examid,string classid)
        {
            SQLiteParameter[] parameters = {
                    new SQLiteParameter("@examid", DbType.String),
                    new SQLiteParameter("@classid", DbType.String)};
            parameters[0].Value = examid;
            parameters[1].Value = classid;
            // The subquery groups all rows by exam, exercise and student and keeps max(id). With
            // max(), SQLite takes the bare upstatus from that same latest row, so only groups
            // whose latest row is '0' remain. Example: rows 4 ('1') and 9 ('0') for one student's
            // exercise give row 9; if row 9 were '1', the pair gives nothing. The outer filter
            // then limits the result to the exam and class.
            return DbHelperSQLite.Query("select id,examid,exerciseid,classid,studentid,answer,bytime,parent_id from ExerciseHistory where id in" +
                "(SELECT max(id) FROM ExerciseHistory GROUP BY examid,exerciseid,studentid HAVING upstatus='0' ) " +
                "and examid = @examid and classid=@classid", parameters);
        }

        /// <summary>
        /// 根据考试id 获取最高版本的习题
        /// </summary>
        /// <returns></returns>
        public DataSet GetHistorysByexamid(string examid)
        {
            SQLiteParameter[] parameters = {
                    new SQLiteParameter("@examid", DbType.String)};
            parameters[0].Value = examid;
            // Same selection without the class filter, so the result holds one latest row per
            // student and exercise across every class of the exam.
            return DbHelperSQLite.Query("select id,examid,exerciseid,classid,studentid,answer,bytime,parent_id from ExerciseHistory where id in" +
                "(SELECT max(id) FROM ExerciseHistory GROUP BY examid,exerciseid,studentid HAVING upstatus='0' ) " +
                "and examid = @examid ", parameters);
        }

        /// <summary>
        /// 获取未上传的数据
        /// </summary>
        /// <param name="examid"></param>
        /// <param name="classid"></param>
        /// <returns></returns>
        public DataSet GetNoUpdateHistorysByExamid(string examid,string classid)
        {
            SQLiteParameter[] parameters = {
                    new SQLiteParameter("@examid", DbType.String),
                    new SQLiteParameter("@classid", DbType.String)};
            parameters[0].Value = examid;
            parameters[1].Value = classid;
            // Returns every pending row, not only the latest per exercise. Unlike the two queries
            // above, it includes created.
            return DbHelperSQLite.Query("select id,examid,exerciseid,classid,studentid,answer,bytime,created,parent_id from ExerciseHistory where upstatus='0' and examid = @examid and classid=@classid ", parameters);
        }
       
		#endregion  BasicMethod
		#region  ExtensionMethod
        /// <summary>
        /// 未上传的答题记录（教师的全部课程），每个课程和班级一条
        /// </summary>
        public DataSet GetUnUploadListByTeacher(string teacherid)
        {
            SQLiteParameter[] parameters = {
                    new SQLiteParameter("@teacherid", DbType.String)};
            parameters[0].Value = teacherid;
            // The subquery limits the result to exams whose ExamList row has this teacherid.
            // DISTINCT gives one (examid, classid) pair per exam and class with pending rows,
            // which fits the parameters of GetUnUploadCount and UpdateUploaded.
            return DbHelperSQLite.Query("select distinct examid,classid from ExerciseHistory where upstatus='0' and examid in (select id from ExamList where teacherid=@teacherid)", parameters);
        }

        /// <summary>
        /// 课程在班级中未上传的答题记录数
        /// </summary>
        public int GetUnUploadCount(string examid, string classid)
        {
            SQLiteParameter[] parameters = {
                    new SQLiteParameter("@examid", DbType.String),
                    new SQLiteParameter("@classid", DbType.String)};
            parameters[0].Value = examid;
            parameters[1].Value = classid;
            // count(1) always yields a number. Convert.ToInt32 would also turn a null into 0.
            return Convert.ToInt32(DbHelperSQLite.GetSingle("select count(1) from ExerciseHistory where upstatus='0' and examid=@examid and classid=@classid", parameters));
        }

        /// <summary>
        /// 把课程在班级中的答题记录标为已上传
        /// </summary>
        public bool UpdateUploaded(string examid, string classid)
        {
            SQLiteParameter[] parameters = {
                    new SQLiteParameter("@examid", DbType.String),
                    new SQLiteParameter("@classid", DbType.String)};
            parameters[0].Value = examid;
            parameters[1].Value = classid;
            // Only rows still '0' are touched, so a second call with the same exam and class
            // returns false.
            return DbHelperSQLite.ExecuteSql("update ExerciseHistory set upstatus='1' where upstatus='0' and examid=@examid and classid=@classid", parameters) > 0;
        }
		#endregion  ExtensionMethod
	}
}
