/*
 * Stores and reads exercise rows in the SQLite TaskExercise table, where each row is identified by
 * a task id plus an exercise id. Rows are inserted one at a time by AddTaskExercise, and
 * addTaskExerciseList calls it in a loop. DeleteTaskExercise clears all rows of one task. Reads
 * either fetch one row by the (id, taskid) pair and map it through DataRowToModel, or return only
 * the id column for a task. Every statement goes to DbHelperSQLite with named parameters, and the
 * class keeps no state between calls.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SQLite;
using Comm;
using System.Collections.Generic;
using DBUtility;
namespace DAL
{
	/// <summary>
	/// 任务表
	/// </summary>
	public class TaskExerciseDAL
	{
		#region  BasicMethod



		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool AddTaskExercise(Model.Task.TaskExercise model)
		{
			// The column list and the @ value list are two parallel strings. A column added to one
			// must be added to the other at the same position, or the column and value counts no
			// longer agree.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into TaskExercise(");
            strSql.Append("taskid,id,topic,topic_html,knowledge_id,knowledge_name,topic_pic,subject,answer,html,created,question_type,difficulty_level,answer_num,analysis,exercise_status,fenlei,analysis_content,parent_id,parent_topic_html,answer_biaozhun)");
			strSql.Append(" values (");
            strSql.Append("@taskid,@id,@topic,@topic_html,@knowledge_id,@knowledge_name,@topic_pic,@subject,@answer,@html,@created,@question_type,@difficulty_level,@answer_num,@analysis,@exercise_status,@fenlei,@analysis_content,@parent_id,@parent_topic_html,@answer_biaozhun)");
			// SQLite binds these by name, so the array order only matters for the index-based
			// assignments below. Each parameters[i] must hold the name that matches the model
			// field assigned to it.
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@taskid", DbType.Int32,8),
					new SQLiteParameter("@id", DbType.Int32,8),
                    new SQLiteParameter("@topic", DbType.String),
					new SQLiteParameter("@topic_html",DbType.String),
					new SQLiteParameter("@knowledge_id",DbType.String),
					new SQLiteParameter("@knowledge_name", DbType.String),
					new SQLiteParameter("@topic_pic",DbType.String),
                    new SQLiteParameter("@subject",DbType.String),
                    new SQLiteParameter("@answer",DbType.String),
                    new SQLiteParameter("@html",DbType.String),
					new SQLiteParameter("@created", DbType.String),
					new SQLiteParameter("@question_type", DbType.Int32,8),
					new SQLiteParameter("@difficulty_level", DbType.Int32,8),
					new SQLiteParameter("@answer_num", DbType.Int32,8),
                    new SQLiteParameter("@analysis",DbType.String),
                    new SQLiteParameter("@exercise_status",DbType.String),
                    new SQLiteParameter("@fenlei",DbType.Int32),
                    new SQLiteParameter("@analysis_content",DbType.String),
                    new SQLiteParameter("@parent_id",DbType.Int32),
                    new SQLiteParameter("@parent_topic_html",DbType.String),
                    new SQLiteParameter("@answer_biaozhun",DbType.String)};
			// Each index follows the array above. For example, index 16 is @fenlei and receives
			// model.fenlei, and index 20 is @answer_biaozhun and receives model.answer_biaozhun.
			parameters[0].Value = model.taskid;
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
            parameters[14].Value=model.analysis;
            parameters[15].Value=model.exercise_status;
            parameters[16].Value = model.fenlei;
            parameters[17].Value = model.analysis_content;
            parameters[18].Value = model.parent_id;
            parameters[19].Value = model.parent_topic_html;
            parameters[20].Value = model.answer_biaozhun;

			// Success means at least one row was inserted. Nothing is caught here, so an exception
			// thrown while running the statement reaches the caller.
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
        /// Each item is inserted with its own statement, in list order. The bool from each
        /// AddTaskExercise call is discarded, so this returns true even if some inserts affected no
        /// row. An exception from one insert stops the loop, and rows inserted before it stay in
        /// the table.
        /// </summary>
        public bool addTaskExerciseList(List<Model.Task.TaskExercise> list) {

            foreach (Model.Task.TaskExercise exercise in list)
            {
                AddTaskExercise(exercise);
            }
            return true;
        }


        /// <summary>
        /// 去掉一个TaskID的数据
        /// </summary>
        public bool DeleteTaskExercise(int taskId)
        {
            // Removes every exercise row of the task in one statement. It returns false when the
            // task had no rows, so false means nothing matched rather than a thrown error.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TaskExercise ");
            strSql.Append(" where taskId=@taskId ");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@taskId", DbType.Int32,8)			};
            parameters[0].Value = taskId;
    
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
        /// 获取一条数据
        /// </summary>
        public Model.Task.TaskExercise GetTaskExercise(int id,int taskId)
        {
            // The lookup needs both id and taskid. If several rows match, only the first row
            // returned is mapped. When none match, the result is null.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from TaskExercise ");
            strSql.Append(" where id=@id and taskid=@taskid");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@id", DbType.Int32,8),
                    new SQLiteParameter("@taskid", DbType.Int32,8)			};
            parameters[0].Value = id;
            parameters[1].Value = taskId;
            DataSet ds = DbHelperSQLite.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) return DataRowToModel(ds.Tables[0].Rows[0]);
            return null;
        }


        /// <summary>
        /// Collects only the id column of one task's rows. The list is empty when the task has
        /// none, and because the query has no ORDER BY, the order is whatever SQLite returns.
        /// </summary>
        public IList<int> GetTaskExerciseid_List(int taskId) {


            IList<int> exerciseIds=new List<int>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select id from TaskExercise ");
            strSql.Append(" where taskid=@taskid");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@taskid", DbType.Int32,8)			};
            parameters[0].Value = taskId;
            DataSet ds = DbHelperSQLite.Query(strSql.ToString(), parameters);
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                // The id is parsed from its text form. A NULL id would give "" and make int.Parse
                // throw FormatException.
                exerciseIds.Add(int.Parse(dr["id"].ToString()));
            }
                return exerciseIds;

        }

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Model.Task.TaskExercise DataRowToModel(DataRow row)
		{
			// A model is always returned. For a null row, every field simply keeps its default.
			Model.Task.TaskExercise model=new Model.Task.TaskExercise();
			if (row != null)
			{
				// A NULL cell comes back as DBNull.Value, not null, and its ToString() is "". The
				// null test therefore passes, and the empty-string test is what skips NULL numeric
				// columns. The ex_id column must be in the result set, which select * supplies;
				// otherwise the indexer throws ArgumentException.
				if(row["ex_id"]!=null && row["ex_id"].ToString()!="")
				{
					model.ex_id=int.Parse(row["ex_id"].ToString());
				}
				if(row["taskid"]!=null && row["taskid"].ToString()!="")
				{
					model.taskid=int.Parse(row["taskid"].ToString());
				}
				if(row["id"]!=null && row["id"].ToString()!="")
				{
					model.id=int.Parse(row["id"].ToString());
				}
                // Text columns only get the null check, so a NULL value becomes "" rather than
                // null.
                if (row["topic"] != null)
				{
					model.topic=row["topic"].ToString();
				}
				if(row["topic_html"]!=null)
				{
					model.topic_html=row["topic_html"].ToString();
				}
				if(row["knowledge_id"]!=null)
				{
					model.knowledge_id=row["knowledge_id"].ToString();
				}
				if(row["knowledge_name"]!=null)
				{
					model.knowledge_name=row["knowledge_name"].ToString();
				}
				if(row["topic_pic"]!=null)
				{
					model.topic_pic=row["topic_pic"].ToString();
				}
				if(row["subject"]!=null)
				{
					model.subject=row["subject"].ToString();
				}
				if(row["answer"]!=null)
				{
					model.answer=row["answer"].ToString();
				}
				if(row["html"]!=null)
				{
					model.html=row["html"].ToString();
				}
				if(row["created"]!=null)
				{
					model.created=row["created"].ToString();
				}
                if (row["question_type"] != null && row["question_type"].ToString() != "")
                {
                    model.question_type = int.Parse(row["question_type"].ToString());
                    // question_type_str is derived from the parsed number. For example, a stored 3
                    // becomes question_type 3, the text "3" is passed to CommHelp.ParseEnumName
                    // for Enum_QuestionType, and that result's ToString() is stored.
                    model.question_type_str = CommHelp.ParseEnumName<Model.Enum.Enum_QuestionType>(model.question_type.ToString()).ToString();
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
                if (row["exercise_status"] != null) {

                    model.exercise_status = row["exercise_status"].ToString();
                }
                if (row["fenlei"] != null && row["fenlei"].ToString() != "") {

                    model.fenlei = int.Parse(row["fenlei"].ToString());
                    // fenlei_str is set only when fenlei equals Objective or Subjectivity. Any
                    // other number leaves fenlei_str at its default.
                    if (model.fenlei == (int)Model.Enum.Enum_ExerciseList_FenLei.Objective) {
                        model.fenlei_str = "客观题";
                    }
                    if (model.fenlei == (int)Model.Enum.Enum_ExerciseList_FenLei.Subjectivity) {
                        model.fenlei_str = "主观题";
                    }

                }
                if (row["analysis_content"] != null)
                {

                    model.analysis_content = row["analysis_content"].ToString();
                }
                if (row["parent_id"] != null && row["parent_id"].ToString() != "")
                {

                    model.parent_id = int.Parse(row["parent_id"].ToString());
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

		#endregion  BasicMethod
	}
}
