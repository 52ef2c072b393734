using Model.Report;
using System.Collections.Generic;

namespace Model.Task
{
    /// <summary>
    /// 任务习题
    /// </summary>
    public class TaskExercise
    {
        /// <summary>
        /// 任务习题表主键ID
        /// </summary>
        public int ex_id { get; set; }
        /// <summary>
        /// 课堂ID
        /// </summary>
        public int taskid { get; set; }
        /// <summary>
        /// 习题ID
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// 题目
        /// </summary>
        public string topic { get; set; }
        /// <summary>
        /// 题目HTML格式
        /// </summary>
        public string topic_html { get; set; }
        /// <summary>
        /// 知识点ID
        /// </summary>
        public string knowledge_id { get; set; }
        /// <summary>
        /// 知识点名称
        /// </summary>
        public string knowledge_name { get; set; }
        /// <summary>
        /// 题目图片
        /// </summary>
        public string topic_pic { get; set; }
        /// <summary>
        /// 学科
        /// </summary>
        public string subject { get; set; }
        /// <summary>
        /// 答案
        /// </summary>
        public string answer { get; set; }
        /// <summary>
        /// 答案HTML格式
        /// </summary>
        public string html { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public string created { get; set; }
        /// <summary>
        /// 题目类型ID
        /// </summary>
        public int question_type { get; set; }
        /// <summary>
        /// 题目类型
        /// </summary>
        public string question_type_str { get; set; }
        /// <summary>
        /// 题目难易度
        /// </summary>
        public int difficulty_level { get; set; }
        /// <summary>
        /// 答案数量
        /// </summary>
        public int answer_num { get; set; }
        /// <summary>
        /// 自动标准判题答案
        /// </summary>
        public string analysis { get; set; }
        /// <summary>
        /// 投影状态
        /// </summary>
        public string exercise_status { get; set; }
        /// <summary>
        /// 题目分类
        /// 1:投影习题教师评判 2:投影习题标准判定 3:不投影
        /// </summary>
        public int fenlei { get; set; }
        /// <summary>
        /// 题目分类
        /// 1:投影习题教师评判 2:投影习题标准判定 3:不投影
        /// </summary>
        public string fenlei_str { get; set; }
        /// <summary>
        /// 解析内容
        /// </summary>
        public string analysis_content { get; set; }
        /// <summary>
        /// 父题ID
        /// </summary>
        public int parent_id { get; set; }
        /// <summary>
        /// 父题目HTML
        /// </summary>
        public string parent_topic_html { get; set; }
        /// <summary>
        /// 标准答案
        /// </summary>
        public string answer_biaozhun { get; set; }

        /// <summary>
        /// 详细
        /// </summary>
        private IList<TaskAnswerDetail> _detail_list = new List<TaskAnswerDetail>();
        /// <summary>
        /// Starts empty, but the setter accepts null.
        /// </summary>
        public IList<TaskAnswerDetail> detail_list
        {
            get { return _detail_list; }
            set { _detail_list = value; }
        }

        /// <summary>
        /// 总人数
        /// </summary>
        public int all_people { get; set; }

        /// <summary>
        /// 答题人数
        /// </summary>
        public int collect_people { get; set; }

        /// <summary>
        /// 准确率
        /// </summary>
        public int accuracy { get; set; }

        /// <summary>
        /// 图表
        /// </summary>
        private IList<IList<string>> _diagram = new List<IList<string>>();
        /// <summary>
        /// A list of rows of strings for the chart, empty by default.
        /// </summary>
        public IList<IList<string>> diagram
        {
            get { return _diagram; }
            set { _diagram = value; }
        }

        /// <summary>
        /// 未答题学生列表
        /// </summary>
        public List<TaskStudent> UnAnsweredStudentList { get; set; }

        /// <summary>
        /// 已答题学生数量
        /// </summary>
        public int answeredStudentCount { get; set; }


        public List<SubjectiveQuestionStatisticalBar> ScoreGroupBar { get; set; }

        public TaskExercise()
        {
        }
        /// <summary>
        /// Always 1; TaskSummary.ide always returns 0, so the value tells the two types apart.
        /// </summary>
        public int ide { get { return 1; } }
    }
}
