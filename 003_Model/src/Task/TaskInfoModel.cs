using System;

namespace Model.Task
{
    /// <summary>
    /// 任务实础类
    /// </summary>
    public class TaskInfoModel
    {
        /// <summary>
        /// 任务ID
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// 班级ID
        /// </summary>
        public int classId { get; set; }
        /// <summary>
        /// 教师ID
        /// </summary>
        public int teacherid { get; set; }      
        /// <summary>
        /// 资产ID
        /// </summary>
        public int taskId { get; set; }
        /// <summary>
        /// 任务类型
        /// </summary>
        public Enum.Enum_TaskType taskType { get; set; }       
        /// <summary>
        /// 标题
        /// </summary>
        public string title { get; set; } 
        /// <summary>
        /// 下发时间
        /// </summary>
        public string startTime { get; set; }
        /// <summary>
        /// 截止时间
        /// </summary>
        public string endTime { get; set; }
        /// <summary>
        /// 完成习题数
        /// </summary>
        public string finished { get; set; }
        /// <summary>
        ///总习题
        /// </summary>
        public string total { get; set; }
        /// <summary>
        /// 添加时间
        /// </summary>
        public string addtime { get; set; }
        /// <summary>
        /// 资产下载状态
        /// </summary>
        public int downloaded { get; set; }
    }
}
