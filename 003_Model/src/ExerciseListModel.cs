/*
 * Describes one exercise as listed for an exam: its class and exam, question text in plain and
 * HTML forms, parent question, knowledge point, answer fields, type, difficulty and status. Most
 * numeric fields are nullable ints, so a missing value stays null instead of 0; classid and fenlei
 * are plain ints. ExamListModel.data holds these, and ExamListModel.GetExerciseResults matches on
 * id.
 */
using System;

namespace Model
{
    [Serializable]
    public class ExerciseListModel
    {
        /// <summary>
        /// classid is a plain int, so an unset class reads 0 rather than null.
        /// </summary>
        private int _classid;

        public int classid
        {
            get { return _classid; }
            set { _classid = value; }
        }
        /// <summary>
        /// examid is nullable and is not set by either constructor.
        /// </summary>
        private int? _examid;

        public int? examid
        {
            get { return _examid; }
            set { _examid = value; }
        }
        /// <summary>
        /// Leaves every field at its default: null for strings and nullable ints, 0 for classid and
        /// fenlei.
        /// </summary>
        public ExerciseListModel()
        { }
        /// <summary>
        /// Sets only id; everything else keeps its default, as with the parameterless constructor.
        /// </summary>
        public ExerciseListModel(int exerciseID)
        {
            this.id = exerciseID;
        }

        /// <summary>
        /// 标准答案
        /// </summary>
        public string answer_biaozhun { get; set; }
        /// <summary>
        /// 分类
        /// </summary>
        public int fenlei { get; set; }
        /// <summary>
        /// parent_id is nullable here, while ExerciseHistoryModel and TaskExercise use a plain int
        /// for it, so copying into those types needs a value chosen for null.
        /// </summary>
        private int? _parent_id;
        /// <summary>
        /// 父题号
        /// </summary>
        public int? parent_id
        {
            get { return _parent_id; }
            set { _parent_id = value; }
        }
        private string _parent_topic_html;
        /// <summary>
        /// 父题目（新）
        /// </summary>
        public string parent_topic_html
        {
            get { return _parent_topic_html; }
            set { _parent_topic_html = value; }
        }

        /// <summary>
        /// id is nullable; ExamListModel.GetExerciseResults compares it to an int, and a null id
        /// never equals any int.
        /// </summary>
        private int? _id;
        /// <summary>
        /// 习题ID
        /// </summary>
        public int? id
        {
            get { return _id; }
            set { _id = value; }
        }

        private string _topic;
        /// <summary>
        /// 题目
        /// </summary>
        public string topic
        {
            get { return _topic; }
            set { _topic = value; }
        }

        private string _topic_html;
        /// <summary>
        /// 题目（新）
        /// </summary>
        public string topic_html
        {
            get { return _topic_html; }
            set { _topic_html = value; }
        }

        private string _knowledge_id;
        /// <summary>
        /// 知识点
        /// </summary>
        public string knowledge_id
        {
            get { return _knowledge_id; }
            set { _knowledge_id = value; }
        }

        private string _knowledge_name;
        /// <summary>
        /// 属于以上知识点
        /// </summary>
        public string knowledge_name
        {
            get { return _knowledge_name; }
            set { _knowledge_name = value; }
        }

        /// <summary>
        /// topic_pic is kept as a string; nothing here loads or checks it.
        /// </summary>
        private string _topic_pic;
        public string topic_pic
        {
            get { return _topic_pic; }
            set { _topic_pic = value; }
        }

        private string _subject;
        /// <summary>
        /// 科目
        /// </summary>
        public string subject
        {
            get { return _subject; }
            set { _subject = value; }
        }

        private string _answer;
        /// <summary>
        /// 实人答案
        /// </summary>
        public string answer
        {
            get { return _answer; }
            set { _answer = value; }
        }

        private string _html;
        /// <summary>
        /// 答案(HTML)
        /// </summary>
        public string html
        {
            get { return _html; }
            set { _html = value; }
        }
        private string _created;
        /// <summary>
        /// 创建时间
        /// </summary>
        public string created
        {
            get { return _created; }
            set { _created = value; }
        }

        /// <summary>
        /// question_type, difficulty_level and answer_num are nullable ints here, while
        /// ExerciseModel stores the same names as strings.
        /// </summary>
        private int? _question_type;
        /// <summary>
        /// 题目类型
        /// </summary>
        public int? question_type
        {
            get { return _question_type; }
            set { _question_type = value; }
        }

        private int? _difficulty_level;
        /// <summary>
        /// 难易程度
        /// </summary>
        public int? difficulty_level
        {
            get { return _difficulty_level; }
            set { _difficulty_level = value; }
        }

        private int? _answer_num;
        /// <summary>
        /// 答案数量
        /// </summary>
        public int? answer_num
        {
            get { return _answer_num; }
            set { _answer_num = value; }
        }

        /// <summary>
        /// analysis and analysisContent are two separate strings; nothing here fills one from the
        /// other.
        /// </summary>
        private string _analysis;
        /// <summary>
        /// 答案标准
        /// </summary>
        public string analysis
        {
            get { return _analysis; }
            set { _analysis = value; }
        }

        /// <summary>
        /// 答案解析
        /// </summary>
        public string analysisContent { get; set; }

        /// <summary>
        /// exercise_status is a string here but a nullable int in ExamListModel.
        /// </summary>
        private string _exercise_status;
        /// <summary>
        /// 最终上课状态
        /// </summary>
        public string exercise_status
        {
            get { return _exercise_status; }
            set { _exercise_status = value; }
        }

        /// <summary>
        /// up_status_time is the one DateTime in this type; every other time, created included,
        /// stays a string.
        /// </summary>
        private DateTime? _up_status_time;
        /// <summary>
        /// 最终上课状态日期
        /// </summary>
        public DateTime? up_status_time
        {
            get { return _up_status_time; }
            set { _up_status_time = value; }
        }
    }
}
