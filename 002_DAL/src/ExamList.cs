/*
 * Reads and writes rows of the SQLite ExamList table through the static DbHelperSQLite helper; the
 * batch save also writes the CourseWares rows tied to each exam. Single-row writes bind
 * SQLiteParameter arrays, and values are assigned to them by array index. AddExamList instead
 * builds one script of literal statements with quotes doubled and passes it to a transaction call.
 * Reads that return models go through DataRowToModel, which GetExamList, GetModel and GetModelByID
 * share to turn each DataRow into an ExamListModel. The class has no fields, so calls share no
 * state.
 */
namespace DAL
{
    using DBUtility;
    using Model;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SQLite;
    using System.Text;

    public class ExamList
    {
        /// <summary>
        /// Inserts one exam row and returns true when the helper reports at least one affected row.
        /// The coursewares column is bound to null. Within this class, courseware rows are written
        /// only by AddExamList, into the separate CourseWares table.
        /// </summary>
        public bool Add(Model.ExamListModel model)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("insert into ExamList(");
            builder.Append("classid,title,etype,id,exercise_ids,coursewares,exercise_status,up_time,didClasses,updateTime,teacherid)");
            builder.Append(" values (");
            builder.Append("@classid,@title,@etype,@id,@exercise_ids,@coursewares,@exercise_status,@up_time,@didClasses,@updateTime,@teacherid)");
            // Values are assigned by index, so indexes 0 to 10 must keep this array's order.
            // Adding a column means inserting it at the same position in the array and in the
            // assignments below.
            SQLiteParameter[] cmdParms = new SQLiteParameter[] { new SQLiteParameter("@classid", DbType.String), new SQLiteParameter("@title", DbType.String), new SQLiteParameter("@etype", DbType.String), new SQLiteParameter("@id", DbType.Int32, 8), new SQLiteParameter("@exercise_ids", DbType.String), new SQLiteParameter("@coursewares", DbType.String), new SQLiteParameter("@exercise_status", DbType.Int32, 8), new SQLiteParameter("@up_time", DbType.String), new SQLiteParameter("@didClasses", DbType.String), new SQLiteParameter("@updateTime", DbType.String), new SQLiteParameter("@teacherid", DbType.String) };
            cmdParms[0].Value = model.classid;
            cmdParms[1].Value = model.title;
            cmdParms[2].Value = model.etype;
            cmdParms[3].Value = model.id;
            cmdParms[4].Value = model.exercise_ids;
            cmdParms[5].Value = null;
            cmdParms[6].Value = model.exercise_status;
            cmdParms[7].Value = model.up_time;
            cmdParms[8].Value = model.didClasses;
            cmdParms[9].Value = model.updateTime;
            cmdParms[10].Value = model.teacherid;
            if (DbHelperSQLite.ExecuteSql(builder.ToString(), cmdParms) > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Saves each exam in the list by appending four kinds of statement: a delete of the row
        /// with the same id, an insert, a delete of CourseWares rows whose task_id is that id, and
        /// one insert per courseware. Everything is joined into one semicolon-separated script and
        /// run through a single ExecuteSqlTransaction call. An empty list produces an empty script.
        /// </summary>
        public void AddExamList(IList<Model.ExamListModel> examModelList)
        {
            StringBuilder builder = new StringBuilder();
            foreach (Model.ExamListModel model in examModelList)
            {
                // Deleting first lets an exam be saved again without leaving two rows. For
                // example, a stored exam with id 7 is removed and then rewritten from the model.
                builder.Append(string.Format("delete from ExamList where id={0};", model.id));
                builder.Append("insert into ExamList(classid,title,etype,id,exercise_ids,coursewares,exercise_status,up_time,didClasses,updateTime,teacherid)");
                // Every value goes in as a single-quoted literal with each quote doubled, so a
                // title of O'Neil becomes 'O''Neil'. The title is escaped with Replace directly,
                // so a null title throws NullReferenceException. Values passed through
                // EscapeLiteral turn null into an empty string instead. The coursewares column
                // gets an empty literal.
                builder.Append(string.Format(" values ('{0}','{1}','{2}','{3}','{4}','','{5}','{6}','{7}','{8}','{9}');", EscapeLiteral(model.classid), model.title.Replace("'", "''"), EscapeLiteral(model.etype), EscapeLiteral(model.id), EscapeLiteral(model.exercise_ids), EscapeLiteral(model.exercise_status), EscapeLiteral(model.up_time), EscapeLiteral(model.didClasses), EscapeLiteral(model.updateTime), EscapeLiteral(model.teacherid)));

                // The delete matches on the exam's id, while each insert below takes task_id from
                // the courseware's own Task_Id.
                builder.Append(string.Format(" delete from CourseWares  where task_id='{0}';", EscapeLiteral(model.id)));
                // model.coursewares must be non-null; an empty collection adds no inserts. Title,
                // Path and Remote are escaped with Replace directly, so they must be non-null too.
                foreach (CourseWareModel courseware in model.coursewares)
                {
                    builder.Append("insert into CourseWares(id,task_id,title,path,remote,stat,classid)");
                    builder.Append(string.Format(" values ('{0}','{1}','{2}','{3}','{4}','{5}','{6}');", EscapeLiteral(courseware.Id), EscapeLiteral(courseware.Task_Id), courseware.Title.Replace("'", "''"), courseware.Path.Replace("'", "''"), courseware.Remote.Replace("'", "''"), EscapeLiteral(courseware.Stat), EscapeLiteral(courseware.ClassId)));
                }
            }
            DbHelperSQLite.ExecuteSqlTransaction(builder.ToString());
        }

        /// <summary>
        /// Converts a value to text for use inside a single-quoted SQL literal. Null becomes an
        /// empty string; otherwise ToString() is used with each ' doubled. For example, 5 gives 5
        /// and it's gives it''s.
        /// </summary>
        private static string EscapeLiteral(object value)
        {
            return value == null ? string.Empty : value.ToString().Replace("'", "''");
        }
        /// <summary>
        /// Removes the exam whose id matches. Returns false when no row matched.
        /// </summary>
        public bool Delete(int id)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("delete from ExamList ");
            builder.Append(" where id=@id ");
            SQLiteParameter[] cmdParms = new SQLiteParameter[] { new SQLiteParameter("@id", DbType.Int32, 8) };
            cmdParms[0].Value = id;
            if (DbHelperSQLite.ExecuteSql(builder.ToString(), cmdParms) > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// classidlist is placed inside IN (...) as given, so the caller must pass a list already
        /// in SQL form, such as 1,2,3. Returns true if any row was deleted.
        /// </summary>
        public bool DeleteList(string classidlist)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("delete from ExamList ");
            builder.Append(" where classid in (" + classidlist + ")  ");
            if (DbHelperSQLite.ExecuteSql(builder.ToString()) > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Runs a count(1) query for the given classid and returns the helper's boolean result for
        /// it.
        /// </summary>
        public bool Exists(int classid)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("select count(1) from ExamList");
            builder.Append(" where classid=@classid ");
            SQLiteParameter[] cmdParms = new SQLiteParameter[] { new SQLiteParameter("@classid", DbType.String) };
            cmdParms[0].Value = classid;
            return DbHelperSQLite.Exists(builder.ToString(), cmdParms);
        }

        /// <summary>
        /// Returns every exam when teacherid is null or empty, otherwise only that teacher's exams.
        /// The list is empty, not null, when nothing matches. The parameter array starts empty so
        /// the same Query call works with or without the filter.
        /// </summary>
        public List<Model.ExamListModel> GetExamList(string teacherid)
        {
            List<Model.ExamListModel> list = new List<Model.ExamListModel>();
            StringBuilder builder = new StringBuilder();
            builder.Append("select classid,title,etype,id,exercise_ids,coursewares,exercise_status,up_time,didClasses,updateTime,teacherid ");
            builder.Append(" FROM ExamList ");
            SQLiteParameter[] cmdParms = new SQLiteParameter[0];
            if (!string.IsNullOrEmpty(teacherid))
            {
                builder.Append(" where  teacherid=@teacherid");
                cmdParms = new SQLiteParameter[] { new SQLiteParameter("@teacherid", DbType.String) };
                cmdParms[0].Value = teacherid;
            }
            foreach (DataRow row in DbHelperSQLite.Query(builder.ToString(), cmdParms).Tables[0].Rows)
            {
                list.Add(this.DataRowToModel(row));
            }
            return list;
        }


        /// <summary>
        /// Delegates to the helper's GetMaxID for the classid column of ExamList.
        /// </summary>
        public int GetMaxId()
        {
            return DbHelperSQLite.GetMaxID("classid", "ExamList");
        }

        /// <summary>
        /// strWhere is appended as raw SQL after where, and a blank string returns every row. A
        /// null strWhere throws on Trim.
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("select classid,title,etype,id,exercise_ids,coursewares,exercise_status,up_time,didClasses,updateTime,teacherid ");
            builder.Append(" FROM ExamList ");
            if (strWhere.Trim() != "")
            {
                builder.Append(" where " + strWhere);
            }
            return DbHelperSQLite.Query(builder.ToString());
        }

        /// <summary>
        /// Numbers rows with ROW_NUMBER() over the given order, or over classid descending when
        /// orderby is blank. It then keeps the rows whose number lies between startIndex and
        /// endIndex inclusive. Numbering starts at 1, so 1 and 10 return the first ten rows.
        /// orderby is prefixed with T., and both strings must be non-null because Trim is called on
        /// them.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("SELECT * FROM ( ");
            builder.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim()))
            {
                builder.Append("order by T." + orderby);
            }
            else
            {
                builder.Append("order by T.classid desc");
            }
            builder.Append(")AS Row, T.*  from ExamList T ");
            if (!string.IsNullOrEmpty(strWhere.Trim()))
            {
                builder.Append(" WHERE " + strWhere);
            }
            builder.Append(" ) TT");
            builder.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQLite.Query(builder.ToString());
        }

        /// <summary>
        /// Counts the rows matching strWhere, or all rows if it is blank. A null result from
        /// GetSingle is reported as 0.
        /// </summary>
        public int GetRecordCount(string strWhere)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("select count(1) FROM ExamList ");
            if (strWhere.Trim() != "")
            {
                builder.Append(" where " + strWhere);
            }
            object single = DbHelperSQLite.GetSingle(builder.ToString());
            if (single == null)
            {
                return 0;
            }
            return Convert.ToInt32(single);
        }


        /// <summary>
        /// Rewrites every column except id, including classid, on the row whose id equals model.id,
        /// and sets coursewares to null. Returns false when no row has that id.
        /// </summary>
        public bool Update(Model.ExamListModel model)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("update ExamList set ");
            builder.Append("title=@title,");
            builder.Append("etype=@etype,");
            builder.Append("classid=@classid,");
            builder.Append("exercise_ids=@exercise_ids,");
            builder.Append("coursewares=@coursewares,");
            builder.Append("exercise_status=@exercise_status,");
            builder.Append("up_time=@up_time,");
            builder.Append("didClasses=@didClasses,");
            builder.Append("updateTime=@updateTime,");
            builder.Append("teacherid=@teacherid");
            builder.Append(" where id=@id ");
            // This order differs from Add: @id is index 2 and @classid is index 7. The assignments
            // below must follow this array, not the column order of the SQL text.
            SQLiteParameter[] cmdParms = new SQLiteParameter[] { new SQLiteParameter("@title", DbType.String), new SQLiteParameter("@etype", DbType.String), new SQLiteParameter("@id", DbType.Int32, 8), new SQLiteParameter("@exercise_ids", DbType.String), new SQLiteParameter("@coursewares", DbType.String), new SQLiteParameter("@exercise_status", DbType.Int32, 8), new SQLiteParameter("@up_time", DbType.String), new SQLiteParameter("@classid", DbType.String), new SQLiteParameter("@didClasses", DbType.String), new SQLiteParameter("@updateTime", DbType.String), new SQLiteParameter("@teacherid", DbType.String) };
            cmdParms[0].Value = model.title;
            cmdParms[1].Value = model.etype;
            cmdParms[2].Value = model.id;
            cmdParms[3].Value = model.exercise_ids;
            cmdParms[4].Value = null;
            cmdParms[5].Value = model.exercise_status;
            cmdParms[6].Value = model.up_time;
            cmdParms[7].Value = model.classid;
            cmdParms[8].Value = model.didClasses;
            cmdParms[9].Value = model.updateTime;
            cmdParms[10].Value = model.teacherid;
            if (DbHelperSQLite.ExecuteSql(builder.ToString(), cmdParms) > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Changes only didClasses on the exam whose id equals courseID, binding the id as a
        /// string. Returns true if a row changed.
        /// </summary>
        public bool UpdateDidClass(string courseID, string didClasses)
        {
            StringBuilder builder = new StringBuilder();

            builder.Append("update ExamList set didClasses=@didClasses");
            
            builder.Append(" where id=@id ");
            SQLiteParameter[] cmdParms = new SQLiteParameter[] { new SQLiteParameter("@didClasses", DbType.String), new SQLiteParameter("@id", DbType.String) };
            cmdParms[0].Value = didClasses;
            cmdParms[1].Value = courseID;
            if (DbHelperSQLite.ExecuteSql(builder.ToString(), cmdParms) > 0)
            {
                return true;
            }
            return false;
        }

        #region Model
        /// <summary>
        /// A null row yields a model with default values. DataRow returns DBNull.Value rather than
        /// null, so the null checks pass and DBNull string columns become empty strings. id and
        /// exercise_status are parsed only when their text is non-empty, so DBNull keeps the
        /// default 0, while non-numeric text throws FormatException. The coursewares column is
        /// selected by the queries but not copied.
        /// </summary>
        public Model.ExamListModel DataRowToModel(DataRow row)
        {
            Model.ExamListModel model = new Model.ExamListModel();
            if (row != null)
            {
                if ((row["classid"] != null) && (row["classid"].ToString() != ""))
                {
                    model.classid = row["classid"].ToString();
                }
                if (row["title"] != null)
                {
                    model.title = row["title"].ToString();
                }
                if (row["etype"] != null)
                {
                    model.etype = row["etype"].ToString();
                }
                if ((row["id"] != null) && (row["id"].ToString() != ""))
                {
                    model.id = int.Parse(row["id"].ToString());
                }
                if (row["exercise_ids"] != null)
                {
                    model.exercise_ids = row["exercise_ids"].ToString();
                }
                if ((row["exercise_status"] != null) && (row["exercise_status"].ToString() != ""))
                {
                    model.exercise_status = int.Parse(row["exercise_status"].ToString());
                }
                if (row["up_time"] != null)
                {
                    model.up_time = row["up_time"].ToString();
                }
                if (row["didClasses"] != null)
                {
                    model.didClasses = row["didClasses"].ToString();
                }
                if (row["updateTime"] != null)
                {
                    model.updateTime = row["updateTime"].ToString();
                }
                if (row["teacherid"] != null)
                {
                    model.teacherid = row["teacherid"].ToString();
                }
            }
            return model;
        }

        /// <summary>
        /// Returns a model for the first row whose classid matches, or null when there is none. If
        /// several exams share a classid, only the first row in the result is used.
        /// </summary>
        public Model.ExamListModel GetModel(int classid)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("select classid,title,etype,id,exercise_ids,coursewares,exercise_status,up_time,didClasses,updateTime,teacherid from ExamList ");
            builder.Append(" where classid=@classid ");
            SQLiteParameter[] cmdParms = new SQLiteParameter[] { new SQLiteParameter("@classid", DbType.String) };
            cmdParms[0].Value = classid;
            DataSet set = DbHelperSQLite.Query(builder.ToString(), cmdParms);
            if (set.Tables[0].Rows.Count > 0)
            {
                return this.DataRowToModel(set.Tables[0].Rows[0]);
            }
            return null;
        }

        /// <summary>
        /// Same as GetModel but matches on id, bound as a string, and returns null when no row
        /// matches.
        /// </summary>
        public Model.ExamListModel GetModelByID(string id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select classid,title,etype,id,exercise_ids,coursewares,exercise_status,up_time,didClasses,updateTime,teacherid from ExamList ");
            strSql.Append(" where id=@id ");
            SQLiteParameter[] parameters = new SQLiteParameter[]
					{
						new SQLiteParameter("@id", System.Data.DbType.String)
					};
            parameters[0].Value = id;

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

        #endregion
    }
}
