namespace Model.Task
{
    /// <summary>
    /// 学生答题记录
    /// </summary>
    public class TaskAnswerDetail
    {
        /// <summary>
        /// 答题记录表主键ID
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// 任务ID
        /// </summary>
        public int taskid { get; set; }
        /// <summary>
        /// 任务习题ID
        /// </summary>
        public int questionid { get; set; }
        /// <summary>
        /// 学生ID
        /// </summary>
        public int studentId { get; set; }
        /// <summary>
        /// 学生姓名（不由 studentId 填入）
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 答案
        /// </summary>
        public string answer { get; set; }
        /// <summary>
        /// 是否正确
        /// </summary>
        public string isCorrect { get; set; }
        /// <summary>
        /// 习题评分
        /// </summary>
        public string reviewScore { get; set; }
        /// <summary>
        /// 习题评语
        /// </summary>
        public string reviewMsg { get; set; }
        /// <summary>
        /// 图片讲解FTP路径
        /// </summary>
        public string answerPicUrl { get; set; }
    }
}
