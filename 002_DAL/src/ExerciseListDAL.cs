/*
 * Stores and reads exercise rows in the SQLite table ExerciseList through static DbHelperSQLite
 * calls, with a row usually identified by classid, examid and id together. Write methods build SQL
 * text in a StringBuilder, fill a SQLiteParameter array by index, and turn the affected-row count
 * into a bool. Read methods either return a count, a bool or a DataSet directly, or map rows into
 * ExerciseListModel objects through DataRowToModel or DataRowToModelList. The class keeps no
 * state, so its methods can be called in any order. GetList, GetRecordCount and GetListByPage
 * splice caller-supplied where and order text into the SQL as it stands, so callers must pass
 * valid SQL fragments.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SQLite;
using Comm;
using Model;
using DBUtility;
namespace DAL
{
	/// <summary>
	/// 数据访问类:ExerciseList
	/// </summary>
	public class ExerciseListDAL
	{
		/// <summary>
		/// Nothing to initialise: every method works only from its arguments and the static
		/// DbHelperSQLite helper.
		/// </summary>
		public ExerciseListDAL()
		{}
        #region  BasicMethod
        /// <summary>
        /// 得到最大ID
        /// </summary>
        public int GetMaxId()
        {
            // Passes the column name classid and the table name ExerciseList to
            // DbHelperSQLite.GetMaxID, which decides what comes back, including for an empty
            // table.
            return DbHelperSQLite.GetMaxID("classid", "ExerciseList"); 
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int classid)
        {
            // Filters on classid alone, so any row of that class counts, whatever its examid or
            // id.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("select count(1) from ExerciseList");
            strSql.Append(" where classid=@classid ");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@classid", DbType.Int32,8)			};
            // Values are assigned by array position, so index 0 here must stay the @classid entry
            // declared just above.
            parameters[0].Value = classid;

            // DbHelperSQLite.Exists receives the count query and decides how the count becomes a
            // bool.
            return DbHelperSQLite.Exists(strSql.ToString(),parameters);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(Model.ExerciseListModel model)
        {
            // Inserts one row built from every model field except up_status_time, which this
            // statement leaves out and so does not set.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("insert into ExerciseList(");
            strSql.Append("classid,examid,id,topic,topic_html,knowledge_id,knowledge_name,topic_pic,subject,answer,html,created,question_type,difficulty_level,answer_num,analysis,exercise_status,fenlei,analysis_content,parent_id,parent_topic_html,answer_biaozhun)");
            strSql.Append(" values (");
            strSql.Append("@classid,@examid,@id,@topic,@topic_html,@knowledge_id,@knowledge_name,@topic_pic,@subject,@answer,@html,@created,@question_type,@difficulty_level,@answer_num,@analysis,@exercise_status,@fenlei,@analysis_content,@parent_id,@parent_topic_html,@answer_biaozhun)");
            // Entry order in this array defines the indexes used below; it follows the column list
            // of the insert, with fenlei at 17 and analysis_content at 18.
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@classid", DbType.Int32,8),
					new SQLiteParameter("@examid", DbType.Int32,8),
					new SQLiteParameter("@id", DbType.Int32,8),
					new SQLiteParameter("@topic", DbType.String),
					new SQLiteParameter("@topic_html", DbType.String),
					new SQLiteParameter("@knowledge_id", DbType.String),
					new SQLiteParameter("@knowledge_name", DbType.String),
					new SQLiteParameter("@topic_pic", DbType.String),
					new SQLiteParameter("@subject", DbType.String),
					new SQLiteParameter("@answer", DbType.String),
					new SQLiteParameter("@html", DbType.String),
					new SQLiteParameter("@created", DbType.String),
					new SQLiteParameter("@question_type", DbType.Int32,8),
					new SQLiteParameter("@difficulty_level", DbType.Int32,8),
					new SQLiteParameter("@answer_num", DbType.Int32,8),
					new SQLiteParameter("@analysis", DbType.String),
					new SQLiteParameter("@exercise_status", DbType.String),
					new SQLiteParameter("@fenlei", DbType.Int32),
					new SQLiteParameter("@analysis_content", DbType.String),
                    new SQLiteParameter("@parent_id", DbType.Int32),
                    new SQLiteParameter("@parent_topic_html", DbType.String),
                    new SQLiteParameter("@answer_biaozhun", DbType.String)
            };
            // Each index is matched to the array entry in the same position, so inserting or
            // moving an entry means renumbering every assignment after it.
            parameters[0].Value = model.classid;
            parameters[1].Value = model.examid;
            parameters[2].Value = model.id;
            parameters[3].Value = model.topic;
            parameters[4].Value = model.topic_html;
            parameters[5].Value = model.knowledge_id;
            parameters[6].Value = model.knowledge_name;
            parameters[7].Value = model.topic_pic;
            parameters[8].Value = model.subject;
            parameters[9].Value = model.answer;
            parameters[10].Value = model.html;
            parameters[11].Value = model.created;
            parameters[12].Value = model.question_type;
            parameters[13].Value = model.difficulty_level;
            parameters[14].Value = model.answer_num;
            parameters[15].Value = model.analysis;
            parameters[16].Value = model.exercise_status;
            parameters[17].Value = model.fenlei;
            // The model property analysisContent feeds the column analysis_content; the two names
            // differ.
            parameters[18].Value = model.analysisContent;
            parameters[19].Value = model.parent_id;
            parameters[20].Value = model.parent_topic_html;
            parameters[21].Value = model.answer_biaozhun;


            // An insert that succeeds reports at least one affected row, which gives true; zero
            // rows gives false.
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
        /// 更新一条数据
        /// </summary>
        public bool Update(Model.ExerciseListModel model)
        {
            // Rewrites every column except classid of the row whose classid, examid and id match
            // the model. examid and id appear in both the SET list and the WHERE clause with the
            // same parameter, so they are written back with the values used to find the row.
            // Example: a model with classid 3, examid 7, id 2 changes only row (3, 7, 2), and
            // returns false if that row does not exist.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("update ExerciseList set ");
            strSql.Append("examid=@examid,");
            strSql.Append("id=@id,");
            strSql.Append("topic=@topic,");
            strSql.Append("topic_html=@topic_html,");
            strSql.Append("knowledge_id=@knowledge_id,");
            strSql.Append("knowledge_name=@knowledge_name,");
            strSql.Append("topic_pic=@topic_pic,");
            strSql.Append("subject=@subject,");
            strSql.Append("answer=@answer,");
            strSql.Append("html=@html,");
            strSql.Append("created=@created,");
            strSql.Append("question_type=@question_type,");
            strSql.Append("difficulty_level=@difficulty_level,");
            strSql.Append("answer_num=@answer_num,");
            strSql.Append("analysis=@analysis,");
            strSql.Append("exercise_status=@exercise_status,");
            strSql.Append("fenlei= @fenlei,");
            strSql.Append("analysis_content= @analysis_content,");
            strSql.Append("parent_id= @parent_id,");
            strSql.Append("parent_topic_html= @parent_topic_html,");
            strSql.Append("answer_biaozhun= @answer_biaozhun");


            // All three keys are required to match, so one call touches at most the rows sharing
            // that exact triple.
            strSql.Append(" where classid=@classid and examid=@examid and id=@id ");
            // This array is ordered differently from the one in Add: classid sits at index 17 and
            // fenlei at 18, so the index assignments below follow this array, not Add's.
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@examid", DbType.Int32,8),
					new SQLiteParameter("@id", DbType.Int32,8),
					new SQLiteParameter("@topic", DbType.String),
					new SQLiteParameter("@topic_html", DbType.String),
					new SQLiteParameter("@knowledge_id", DbType.String),
					new SQLiteParameter("@knowledge_name", DbType.String),
					new SQLiteParameter("@topic_pic", DbType.String),
					new SQLiteParameter("@subject", DbType.String),
					new SQLiteParameter("@answer", DbType.String),
					new SQLiteParameter("@html", DbType.String),
					new SQLiteParameter("@created", DbType.String),
					new SQLiteParameter("@question_type", DbType.Int32,8),
					new SQLiteParameter("@difficulty_level", DbType.Int32,8),
					new SQLiteParameter("@answer_num", DbType.Int32,8),
					new SQLiteParameter("@analysis", DbType.String),
					new SQLiteParameter("@exercise_status", DbType.String),
					new SQLiteParameter("@analysis_content", DbType.String),
					new SQLiteParameter("@classid", DbType.Int32,8),
                    new SQLiteParameter("@fenlei", DbType.Int32,8),
                    new SQLiteParameter("@parent_id", DbType.Int32,8),
                    new SQLiteParameter("@parent_topic_html", DbType.String),
                    new SQLiteParameter("@answer_biaozhun", DbType.String)};
            // Index numbers below are tied to the order of the array above; @classid at index 17
            // is used only in the WHERE clause.
            parameters[0].Value = model.examid;
            parameters[1].Value = model.id;
            parameters[2].Value = model.topic;
            parameters[3].Value = model.topic_html;
            parameters[4].Value = model.knowledge_id;
            parameters[5].Value = model.knowledge_name;
            parameters[6].Value = model.topic_pic;
            parameters[7].Value = model.subject;
            parameters[8].Value = model.answer;
            parameters[9].Value = model.html;
            parameters[10].Value = model.created;
            parameters[11].Value = model.question_type;
            parameters[12].Value = model.difficulty_level;
            parameters[13].Value = model.answer_num;
            parameters[14].Value = model.analysis;
            parameters[15].Value = model.exercise_status;
            // analysisContent on the model maps to the analysis_content column, as in Add.
            parameters[16].Value = model.analysisContent;
            parameters[17].Value = model.classid;
            parameters[18].Value = model.fenlei;
            parameters[19].Value = model.parent_id;
            parameters[20].Value = model.parent_topic_html; 
            parameters[21].Value = model.answer_biaozhun;

            // True when at least one row matched the three keys; false when none did.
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
        /// 更新状态
        /// </summary>
        public bool UpdateStatus(int id, int classid, string status, int examid)
        {
            // Changes only exercise_status and up_status_time of the row matched by classid, id
            // and examid, leaving every other column unchanged.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update ExerciseList set ");
            strSql.Append("exercise_status=@exercise_status,");
            strSql.Append("up_status_time=@up_status_time");
            strSql.Append(" where classid=@classid ");
            strSql.Append(" and id=@id ");
            strSql.Append(" and examid=@examid ");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@examid", DbType.Int32,8),
					new SQLiteParameter("@id", DbType.Int32,8),
					new SQLiteParameter("@exercise_status", DbType.String),
					new SQLiteParameter("@classid", DbType.Int32,8),
					new SQLiteParameter("@up_status_time", DbType.String)};
            parameters[0].Value = examid;
            parameters[1].Value = id;
            parameters[2].Value = status;
            parameters[3].Value = classid;
            // The time is stored as text in the current culture's default DateTime format; the
            // mappers read it back with Convert.ToDateTime.
            parameters[4].Value = DateTime.Now.ToString();
            // Returns false when no row has that classid, id and examid, so callers can tell a
            // missing row from an update.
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
        /// 清楚历史状态
        /// </summary>
        public bool ClearStatus(int classid, int examid)
        {
            // Blanks exercise_status and up_status_time for every question of one class and exam,
            // not for a single row.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update ExerciseList set ");
            strSql.Append("exercise_status=@exercise_status,");
            strSql.Append("up_status_time=@up_status_time");
            strSql.Append(" where classid=@classid ");
            strSql.Append(" and examid=@examid ");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@examid", DbType.Int32,8),
					new SQLiteParameter("@exercise_status", DbType.String),
					new SQLiteParameter("@classid", DbType.Int32,8),
					new SQLiteParameter("@up_status_time", DbType.String)};
            parameters[0].Value = examid;
            // An empty string is stored here rather than a date; both mappers skip parsing
            // up_status_time when its text is empty, so cleared rows read back without a time.
            parameters[1].Value = "";
            parameters[2].Value = classid;
            parameters[3].Value = "";
            // Returns false when the class and exam have no rows, even though nothing failed.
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
        public bool Delete(int classid,int examid)
        {
            
            // Removes every question recorded for one class and exam; true if at least one row was
            // deleted.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("delete from ExerciseList ");
            strSql.Append(" where classid=@classid ");
            strSql.Append(" and examid=@examid ");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@classid", DbType.Int32,8),
					new SQLiteParameter("@examid", DbType.Int32,8)			};
            parameters[0].Value = classid;
            parameters[1].Value = examid;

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
        /// 删除一条数据
        /// </summary>
        public bool Delete(int? id, int classid,int? examid)
        {

            // Removes the row that matches all three keys together; the nullable id and examid are
            // copied into the parameters as given.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from ExerciseList ");
            strSql.Append(" where classid=@classid ");
            strSql.Append(" and examid=@examid and id=@id");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@classid", DbType.Int32,8),
					new SQLiteParameter("@examid", DbType.Int32,8),
					new SQLiteParameter("@id", DbType.Int32,8)			};
            parameters[0].Value = classid;
            parameters[1].Value = examid;
            parameters[2].Value = id;

            // True only when a row with that classid, examid and id existed and was deleted.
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
        /// 批量删除数据
        /// </summary>
        public bool DeleteList(string classidlist )
        {
            // Rebuilds the comma list from integers only: each piece is trimmed and kept when
            // int.TryParse accepts it, others are dropped. Example: " 3, x,5" becomes "3,5". A
            // null argument is treated as an empty string.
            StringBuilder idList = new StringBuilder();
            foreach (string part in (classidlist ?? "").Split(','))
            {
                int classid;
                if (int.TryParse(part.Trim(), out classid))
                {
                    // The separator is written only before the second and later numbers, so the
                    // list never starts or ends with a comma.
                    if (idList.Length > 0)
                    {
                        idList.Append(",");
                    }
                    idList.Append(classid);
                }
            }
            StringBuilder strSql=new StringBuilder();
            strSql.Append("delete from ExerciseList ");
            // idList holds only re-formatted integers, never the caller's raw text, so it is
            // spliced directly into the IN list.
            strSql.Append(" where classid in ("+idList + ")  ");
            // This overload takes no parameters because the ids are already part of the SQL text.
            int rows=DbHelperSQLite.ExecuteSql(strSql.ToString());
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
        public Model.ExerciseListModel GetModel(int classid)
        {
            
            // Looks up by classid alone and has no ORDER BY, so with several rows for that class
            // the one returned is whichever the query yields first. The column list must keep
            // up_status_time because DataRowToModel reads it.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("select classid,examid,id,topic,topic_html,knowledge_id,knowledge_name,topic_pic,subject,answer,html,created,question_type,difficulty_level,answer_num,analysis,exercise_status,up_status_time,fenlei,analysis_content,parent_id,parent_topic_html,answer_biaozhun from ExerciseList ");
            strSql.Append(" where classid=@classid ");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@classid", DbType.Int32,8)			};
            parameters[0].Value = classid;

            // The mapping reads Tables[0] without checking the table count, relying on the query
            // producing one table.
            DataSet ds = DbHelperSQLite.Query(strSql.ToString(), parameters);
            
            if(ds.Tables[0].Rows.Count>0)
            {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            }
            else
            {
                // No matching row gives null, unlike DataRowToModel, which never returns null.
                return null;
            }
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Model.ExerciseListModel DataRowToModel(DataRow row)
        {
            // Maps one row onto a new model. A null row gives a model with only default values,
            // never null. Reading a column that the row lacks throws, so the row must carry every
            // column named here. DBNull turns into "" through ToString, which the integer checks
            // treat as absent, leaving the property at its default.
            Model.ExerciseListModel model = new Model.ExerciseListModel();
            if (row != null)
            {
                // int.Parse runs only on non-empty text; a non-numeric value would still throw
                // here.
                if (row["classid"] != null && row["classid"].ToString() != "")
                {
                    model.classid = int.Parse(row["classid"].ToString());
                }
                if (row["examid"] != null && row["examid"].ToString() != "")
                {
                    model.examid = int.Parse(row["examid"].ToString());
                }
                if (row["id"] != null && row["id"].ToString() != "")
                {
                    model.id = int.Parse(row["id"].ToString());
                }
                // For text columns only the null check applies, so a DBNull column becomes an
                // empty string, not null.
                if (row["topic"] != null)
                {
                    model.topic = row["topic"].ToString();
                }
                if (row["topic_html"] != null)
                {
                    model.topic_html = row["topic_html"].ToString();
                }
                if (row["knowledge_id"] != null)
                {
                    model.knowledge_id = row["knowledge_id"].ToString();
                }
                if (row["knowledge_name"] != null)
                {
                    model.knowledge_name = row["knowledge_name"].ToString();
                }
                if (row["topic_pic"] != null)
                {
                    model.topic_pic = row["topic_pic"].ToString();
                }
                if (row["subject"] != null)
                {
                    model.subject = row["subject"].ToString();
                }
                if (row["answer"] != null)
                {
                    model.answer = row["answer"].ToString();
                }
                if (row["html"] != null)
                {
                    model.html = row["html"].ToString();
                }
                if (row["created"] != null)
                {
                    model.created = row["created"].ToString();
                }
                if (row["question_type"] != null && row["question_type"].ToString() != "")
                {
                    model.question_type = int.Parse(row["question_type"].ToString());
                }
                if (row["difficulty_level"] != null && row["difficulty_level"].ToString() != "")
                {
                    model.difficulty_level = int.Parse(row["difficulty_level"].ToString());
                }
                if (row["answer_num"] != null && row["answer_num"].ToString() != "")
                {
                    model.answer_num = int.Parse(row["answer_num"].ToString());
                }
                if (row["analysis"] != null)
                {
                    model.analysis = row["analysis"].ToString();
                }
                if (row["analysis_content"] != null)
                {
                    model.analysisContent = row["analysis_content"].ToString();
                }
                if (row["exercise_status"] != null)
                {
                    model.exercise_status = row["exercise_status"].ToString();
                }
                // The time is parsed only when the value is neither DBNull nor empty text, which
                // covers rows blanked by ClearStatus. Otherwise up_status_time keeps whatever the
                // new model starts with, since this method does not assign null.
                if (row["up_status_time"] != null && !Convert.IsDBNull(row["up_status_time"]) && row["up_status_time"].ToString() != "")
                {
                    model.up_status_time = Convert.ToDateTime(row["up_status_time"]);
                }
                if (row["fenlei"] != null)
                {
                    // fenlei and parent_id go through the SafeToInt extension from Comm instead of
                    // int.Parse, and are not guarded by the empty-text check used for the other
                    // integer columns.
                    model.fenlei = row["fenlei"].ToString().SafeToInt();
                }
                if (row["parent_id"] != null)
                {
                    model.parent_id = row["parent_id"].ToString().SafeToInt();
                }
                if (row["parent_topic_html"] != null)
                {
                    model.parent_topic_html = row["parent_topic_html"].ToString();
                }
                if (row["answer_biaozhun"] != null)
                {
                    model.answer_biaozhun = row["answer_biaozhun"].ToString();
                }
                
            }
            return model;
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<Model.ExerciseListModel> DataRowToModelList(DataSet ds)
        {
            // Applies the same field mapping as DataRowToModel, written out inline, to every row
            // of the first table; a DataSet with no tables gives an empty list rather than null.
            IList<Model.ExerciseListModel> ExerciseListModels = new List<Model.ExerciseListModel>();
            if (ds.Tables.Count > 0)
            {
                // Only Tables[0] is read; any further tables in the DataSet are ignored.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // A fresh model is created per row, so no value carries over from the previous
                    // row.
                    Model.ExerciseListModel model = new Model.ExerciseListModel();
                    if (dr != null)
                    {
                        if (dr["classid"] != null && dr["classid"].ToString() != "")
                        {
                            model.classid = int.Parse(dr["classid"].ToString());
                        }
                        if (dr["examid"] != null && dr["examid"].ToString() != "")
                        {
                            model.examid = int.Parse(dr["examid"].ToString());
                        }
                        if (dr["id"] != null && dr["id"].ToString() != "")
                        {
                            model.id = int.Parse(dr["id"].ToString());
                        }
                        if (dr["topic"] != null)
                        {
                            model.topic = dr["topic"].ToString();
                        }
                        if (dr["topic_html"] != null)
                        {
                            model.topic_html = dr["topic_html"].ToString();
                        }
                        if (dr["knowledge_id"] != null)
                        {
                            model.knowledge_id = dr["knowledge_id"].ToString();
                        }
                        if (dr["knowledge_name"] != null)
                        {
                            model.knowledge_name = dr["knowledge_name"].ToString();
                        }
                        if (dr["topic_pic"] != null)
                        {
                            model.topic_pic = dr["topic_pic"].ToString();
                        }
                        if (dr["subject"] != null)
                        {
                            model.subject = dr["subject"].ToString();
                        }
                        if (dr["answer"] != null)
                        {
                            model.answer = dr["answer"].ToString();
                        }
                        if (dr["html"] != null)
                        {
                            model.html = dr["html"].ToString();
                        }
                        if (dr["created"] != null)
                        {
                            model.created = dr["created"].ToString();
                        }
                        if (dr["question_type"] != null && dr["question_type"].ToString() != "")
                        {
                            model.question_type = int.Parse(dr["question_type"].ToString());
                        }
                        if (dr["difficulty_level"] != null && dr["difficulty_level"].ToString() != "")
                        {
                            model.difficulty_level = int.Parse(dr["difficulty_level"].ToString());
                        }
                        if (dr["answer_num"] != null && dr["answer_num"].ToString() != "")
                        {
                            model.answer_num = int.Parse(dr["answer_num"].ToString());
                        }
                        if (dr["analysis"] != null)
                        {
                            model.analysis = dr["analysis"].ToString();
                        }
                        if (dr["analysis_content"] != null)
                        {
                            model.analysisContent = dr["analysis_content"].ToString();
                        }
                        if (dr["exercise_status"] != null)
                        {
                            model.exercise_status = dr["exercise_status"].ToString();
                        }
                        // Same guard as in DataRowToModel: DBNull or empty text means there is no
                        // status time.
                        if (dr["up_status_time"] != null && !Convert.IsDBNull(dr["up_status_time"]) && dr["up_status_time"].ToString() != "")
                        {
                           model.up_status_time= Convert.ToDateTime(dr["up_status_time"]);
                        }
                        else
                        {
                            // Unlike DataRowToModel, this branch explicitly sets null, so every
                            // listed model without a stored time has up_status_time null.
                            model.up_status_time = null;
                        }
                        if (dr["fenlei"] != null)
                        {
                            model.fenlei = dr["fenlei"].ToString().SafeToInt();
                        }
                        if (dr["parent_topic_html"] != null)
                        {
                            model.parent_topic_html = dr["parent_topic_html"].ToString();
                        }
                        if (dr["parent_id"] != null)
                        {
                            model.parent_id = dr["parent_id"].ToString().SafeToInt();
                        }
                        if (dr["answer_biaozhun"] != null)
                        {
                            model.answer_biaozhun =dr["answer_biaozhun"].ToString();
                        }
                    }
                    // Each row adds exactly one model, so the list count equals the row count of
                    // the first table.
                    ExerciseListModels.Add(model);
                }
            }
            return ExerciseListModels;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<ExerciseListModel> GetList(string strWhere)
        {
            // strWhere is appended after " where " as raw SQL, so it must be a valid condition on
            // ExerciseList columns; blank or whitespace-only text returns every row. A null
            // strWhere throws on Trim.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("select classid,examid,id,topic,topic_html,knowledge_id,knowledge_name,topic_pic,subject,answer,html,created,question_type,difficulty_level,answer_num,analysis,exercise_status,up_status_time,fenlei,analysis_content,parent_id,parent_topic_html,answer_biaozhun ");
            strSql.Append(" FROM ExerciseList ");
            // Trim is used only for the emptiness test; the untrimmed text is what gets appended.
            if(strWhere.Trim()!="")
            {
                strSql.Append(" where "+strWhere);
            }
            DataSet ds = DbHelperSQLite.Query(strSql.ToString());
            return DataRowToModelList(ds);
        }

        /// <summary>
        /// 获得记录总数
        /// </summary>
        public int GetRecordCount(string strWhere)
        {
            StringBuilder strSql=new StringBuilder();
            strSql.Append("select count(1) FROM ExerciseList ");
            if(strWhere.Trim()!="")
            {
                strSql.Append(" where "+strWhere);
            }
            // Uses the same where handling as GetList; strWhere must be non-null.
            object obj = DbHelperSQLite.GetSingle(strSql.ToString());
            if (obj == null)
            {
                // A null scalar from GetSingle is reported as 0 rows; otherwise the count is
                // converted with Convert.ToInt32.
                return 0;
            }
            else
            {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// 获取是否有该班级的试题录入
        /// </summary>
        /// <param name="examid">考试Id</param>
        /// <param name="classid">班级Id</param>
        public bool GetExerciseExists(int examid, int classid)
        {
            // Checks whether any question is recorded for this class and exam, using the same
            // filter as Delete(classid, examid) and ClearStatus.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM ExerciseList ");
            strSql.Append(" where classid=@classid and examid=@examid ");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@classid", DbType.Int32,8),
					new SQLiteParameter("@examid", DbType.Int32,8)			};
            parameters[0].Value = classid;
            parameters[1].Value = examid;
            return DbHelperSQLite.Exists(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            // Numbers the rows of ExerciseList with ROW_NUMBER in the requested order, wraps that
            // in a subquery TT, and keeps rows whose number lies between startIndex and endIndex
            // inclusive. Numbering starts at 1, so for pages of 10, startIndex 11 and endIndex 20
            // return the second page. Results come back as a raw DataSet that includes the extra
            // Row column.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            // orderby is prefixed with "T.", so it must start with a column name and may add a
            // direction, e.g. "examid asc". A null orderby throws on Trim.
            if (!string.IsNullOrEmpty(orderby.Trim()))
            {
                strSql.Append("order by T." + orderby );
            }
            else
            {
                // Without an order, rows are numbered by classid descending, so the highest class
                // ids come first.
                strSql.Append("order by T.classid desc");
            }
            strSql.Append(")AS Row, T.*  from ExerciseList T ");
            // The filter sits inside the subquery, so numbering restarts over the filtered rows
            // only and page bounds count matching rows.
            if (!string.IsNullOrEmpty(strWhere.Trim()))
            {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            // The bounds are integers formatted straight into the SQL text; BETWEEN includes both
            // ends, so startIndex 1 and endIndex 10 yields up to ten rows.
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQLite.Query(strSql.ToString());
        }
        #endregion  BasicMethod
    }
}
