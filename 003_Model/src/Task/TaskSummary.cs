using System;
using System.Collections.Generic;

namespace Model.Task
{
    /// <summary>
    /// 本次课总体情况
    /// </summary>
    public class TaskSummary
    {
        /// <summary>
        /// 主键
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// 任务ID
        /// </summary>
        public int taskId { get; set; }
        /// <summary>
        /// 任务类型
        /// </summary>
        public Enum.Enum_TaskType taskType { get; set; }
        /// <summary>
        /// 完成人数
        /// </summary>
        public string finished { get; set; }
        /// <summary>
        /// 未完成人数
        /// </summary>
        public string unfinished { get; set; }
        /// <summary>
        /// 完成率
        /// </summary>
        public string finishedRate { get; set; }
        /// <summary>
        /// 总体人数
        /// </summary>
        public string total { get; set; }
        /// <summary>
        /// 完成意向（List用“，”连起来）
        /// </summary>
        public string finishedList { get; set; }
        /// <summary>
        /// 未完成学生学号（List用“，”连起来）
        /// </summary>
        public string unfinishedList { get; set; }
        /// <summary>
        /// 添加时间
        /// </summary>
        public string addtime { get; set; }
        /// <summary>
        /// 完成意向List
        /// </summary>
        private IList<string> _finished_list = new List<string>();
        /// <summary>
        /// Starts empty; the setter can replace it with null.
        /// </summary>
        public IList<string> finished_list
        {
            get { return _finished_list; }
            set { _finished_list = value; }
        }
        /// <summary>
        /// 未完成学生List
        /// </summary>
        private IList<string> _unfinished_list = new List<string>();
        public IList<string> unfinished_list
        {
            get { return _unfinished_list; }
            set { _unfinished_list = value; }
        }

        /// <summary>
        /// Always 0, as opposed to the 1 returned by TaskExercise.ide.
        /// </summary>
        public int ide { get { return 0; } }
    }
}
