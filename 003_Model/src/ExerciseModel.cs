namespace Model
{
    /// <summary>
    /// 习题
    /// </summary>
    public class ExerciseModel
    {
        /// <summary>
        /// 习题ID
        /// </summary>
        public string id { get; set; }
        /// <summary>
        /// 题目
        /// </summary>
        public string topic { get; set; }
        /// <summary>
        /// 题目（新）
        /// </summary>
        public string topic_html { get; set; }
        /// <summary>
        /// 知识点
        /// </summary>
        public string knowledge_id { get; set; }
        /// <summary>
        /// 属于以上知识点
        /// </summary>
        public string knowledge_name { get; set; }
        /// <summary>
        /// 题目图片
        /// </summary>
        public string topic_pic { get; set; }
        /// <summary>
        /// 科目
        /// </summary>
        public string subject { get; set; }
        /// <summary>
        /// 实人答案
        /// </summary>
        public string answer { get; set; }
        /// <summary>
        /// 答案(HTML)
        /// </summary>
        public string html { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public string created { get; set; }
        /// <summary>
        /// 题目类型
        /// </summary>
        public string question_type { get; set; }
        /// <summary>
        /// 难易程度
        /// </summary>
        public string difficulty_level { get; set; }
        /// <summary>
        /// 答案数量
        /// </summary>
        public string answer_num { get; set; }
        /// <summary>
        /// 答案标准
        /// </summary>
        public string analysis { get; set; }

        /// <summary>
        /// Sets only the ID; every other field stays null.
        /// </summary>
        public ExerciseModel(string exerciseID)
        {
            this.id = exerciseID;
        }
        public ExerciseModel()
        {
        }
    }
}
