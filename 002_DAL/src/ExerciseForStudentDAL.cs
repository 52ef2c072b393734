/*
 * Inserts, updates, deletes, counts and queries rows of the SQLite ExerciseForStudent table
 * through the static DbHelperSQLite helper. Every keyed method filters on exerciseid alone, never
 * on studentid. Writes bind SQLiteParameter arrays and report success as at least one affected
 * row. Reads return DataSets or, through DataRowToModel, ExerciseForStudentModel objects. The
 * class has no fields, so calls can run in any order.
 */
namespace DAL
{
    using DBUtility;
    using Model;
    using System;
    using System.Data;
    using System.Data.SQLite;
    using System.Text;

    public class ExerciseForStudentDAL
    {
        /// <summary>
        /// Inserts one answer row with all six columns taken from the model. Returns true when the
        /// helper reports an affected row; no existence check is made first.
        /// </summary>
        public bool Add(Model.ExerciseForStudentModel model)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("insert into ExerciseForStudent(");
            builder.Append("exerciseid,studentid,answer,bytime,answertime,upstatus)");
            builder.Append(" values (");
            builder.Append("@exerciseid,@studentid,@answer,@bytime,@answertime,@upstatus)");
            SQLiteParameter[] cmdParms = new SQLiteParameter[] { new SQLiteParameter("@exerciseid", DbType.Int32, 8), new SQLiteParameter("@studentid", DbType.Int32, 8), new SQLiteParameter("@answer", DbType.String), new SQLiteParameter("@bytime", DbType.String), new SQLiteParameter("@answertime", DbType.String), new SQLiteParameter("@upstatus", DbType.Int32, 8) };
            cmdParms[0].Value = model.exerciseid;
            cmdParms[1].Value = model.studentid;
            cmdParms[2].Value = model.answer;
            cmdParms[3].Value = model.bytime;
            cmdParms[4].Value = model.answertime;
            cmdParms[5].Value = model.upstatus;
            if (DbHelperSQLite.ExecuteSql(builder.ToString(), cmdParms) > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Deletes every row with this exerciseid, whatever its studentid. Returns true if any row
        /// was removed.
        /// </summary>
        public bool Delete(int exerciseid)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("delete from ExerciseForStudent ");
            builder.Append(" where exerciseid=@exerciseid ");
            SQLiteParameter[] cmdParms = new SQLiteParameter[] { new SQLiteParameter("@exerciseid", DbType.Int32, 8) };
            cmdParms[0].Value = exerciseid;
            if (DbHelperSQLite.ExecuteSql(builder.ToString(), cmdParms) > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// exerciseidlist is placed inside IN (...) as given, so it must already be a
        /// comma-separated SQL list such as 3,4,5.
        /// </summary>
        public bool DeleteList(string exerciseidlist)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("delete from ExerciseForStudent ");
            builder.Append(" where exerciseid in (" + exerciseidlist + ")  ");
            if (DbHelperSQLite.ExecuteSql(builder.ToString()) > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Runs a count(1) query for the given exerciseid and returns the helper's boolean result.
        /// </summary>
        public bool Exists(int exerciseid)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("select count(1) from ExerciseForStudent");
            builder.Append(" where exerciseid=@exerciseid ");
            SQLiteParameter[] cmdParms = new SQLiteParameter[] { new SQLiteParameter("@exerciseid", DbType.Int32, 8) };
            cmdParms[0].Value = exerciseid;
            return DbHelperSQLite.Exists(builder.ToString(), cmdParms);
        }

        /// <summary>
        /// Delegates to the helper's GetMaxID for the exerciseid column.
        /// </summary>
        public int GetMaxId()
        {
            return DbHelperSQLite.GetMaxID("exerciseid", "ExerciseForStudent");
        }

        /// <summary>
        /// strWhere is appended as raw SQL after where, and a blank string returns every row. A
        /// null strWhere throws on Trim.
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("select exerciseid,studentid,answer,bytime,answertime,upstatus ");
            builder.Append(" FROM ExerciseForStudent ");
            if (strWhere.Trim() != "")
            {
                builder.Append(" where " + strWhere);
            }
            return DbHelperSQLite.Query(builder.ToString());
        }

        /// <summary>
        /// Numbers rows with ROW_NUMBER(), ordered by orderby or by exerciseid descending when it
        /// is blank. It keeps the rows whose number lies between startIndex and endIndex inclusive,
        /// starting at 1. For example, 11 and 20 return the second page of ten.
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
                builder.Append("order by T.exerciseid desc");
            }
            builder.Append(")AS Row, T.*  from ExerciseForStudent T ");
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
            builder.Append("select count(1) FROM ExerciseForStudent ");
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
        /// Matches on exerciseid only, so every row sharing that exerciseid gets this model's
        /// studentid, answer, times and upstatus. Returns false when no row matches.
        /// </summary>
        public bool Update(Model.ExerciseForStudentModel model)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("update ExerciseForStudent set ");
            builder.Append("studentid=@studentid,");
            builder.Append("answer=@answer,");
            builder.Append("bytime=@bytime,");
            builder.Append("answertime=@answertime,");
            builder.Append("upstatus=@upstatus");
            builder.Append(" where exerciseid=@exerciseid ");
            // @exerciseid comes last because it is used only in the where clause. The assignments
            // below follow this array's order, not the order of the columns in the SQL text.
            SQLiteParameter[] cmdParms = new SQLiteParameter[] { new SQLiteParameter("@studentid", DbType.Int32, 8), new SQLiteParameter("@answer", DbType.String), new SQLiteParameter("@bytime", DbType.String), new SQLiteParameter("@answertime", DbType.String), new SQLiteParameter("@upstatus", DbType.Int32, 8), new SQLiteParameter("@exerciseid", DbType.Int32, 8) };
            cmdParms[0].Value = model.studentid;
            cmdParms[1].Value = model.answer;
            cmdParms[2].Value = model.bytime;
            cmdParms[3].Value = model.answertime;
            cmdParms[4].Value = model.upstatus;
            cmdParms[5].Value = model.exerciseid;
            if (DbHelperSQLite.ExecuteSql(builder.ToString(), cmdParms) > 0)
            {
                return true;
            }
            return false;
        }

        #region Model
        /// <summary>
        /// A null row yields a model with default values. DataRow returns DBNull.Value rather than
        /// null, so DBNull string columns become empty strings. exerciseid, studentid and upstatus
        /// are parsed only when their text is non-empty, so DBNull keeps 0, while non-numeric text
        /// throws FormatException.
        /// </summary>
        public Model.ExerciseForStudentModel DataRowToModel(DataRow row)
        {
            Model.ExerciseForStudentModel model = new Model.ExerciseForStudentModel();
            if (row != null)
            {
                if ((row["exerciseid"] != null) && (row["exerciseid"].ToString() != ""))
                {
                    model.exerciseid = int.Parse(row["exerciseid"].ToString());
                }
                if ((row["studentid"] != null) && (row["studentid"].ToString() != ""))
                {
                    model.studentid = int.Parse(row["studentid"].ToString());
                }
                if (row["answer"] != null)
                {
                    model.answer = row["answer"].ToString();
                }
                if (row["bytime"] != null)
                {
                    model.bytime = row["bytime"].ToString();
                }
                if (row["answertime"] != null)
                {
                    model.answertime = row["answertime"].ToString();
                }
                if ((row["upstatus"] != null) && (row["upstatus"].ToString() != ""))
                {
                    model.upstatus = int.Parse(row["upstatus"].ToString());
                }
            }
            return model;
        }

        /// <summary>
        /// Returns a model for the first row with this exerciseid, or null when none exists. If
        /// several students have rows for the same exerciseid, only the first row in the result is
        /// returned.
        /// </summary>
        public Model.ExerciseForStudentModel GetModel(int exerciseid)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("select exerciseid,studentid,answer,bytime,answertime,upstatus from ExerciseForStudent ");
            builder.Append(" where exerciseid=@exerciseid ");
            SQLiteParameter[] cmdParms = new SQLiteParameter[] { new SQLiteParameter("@exerciseid", DbType.Int32, 8) };
            cmdParms[0].Value = exerciseid;
            DataSet set = DbHelperSQLite.Query(builder.ToString(), cmdParms);
            if (set.Tables[0].Rows.Count > 0)
            {
                return this.DataRowToModel(set.Tables[0].Rows[0]);
            }
            return null;
        }

        #endregion
    }
}
