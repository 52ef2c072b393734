using System.Collections.Generic;

namespace Model.RequestData
{

    /// <summary>
    /// 任务情况
    /// </summary>
    public class answerForTask
    {
        /// <summary>
        /// 状态 ok/error/login
        /// </summary>
        public string stat { get; set; }
        /// <summary>
        /// 消息
        /// </summary>
        public string msg { get; set; }

        /// <summary>
        /// Holds the payload when stat reports success; callers should check stat before reading
        /// it, since it may be absent otherwise.
        /// </summary>
        public answerForTask_Data data { get; set; }

        /// <summary>
        /// 任务完成情况数据
        /// </summary>
        public class answerForTask_Data
        {
            /// <summary>
            /// 任务总情况
            /// </summary>
            public answerForTask_Overview overview { get; set; }
            /// <summary>
            /// 主观题的答案集合
            /// </summary>
            public answerForTask_Answerdetail[] answerDetails { get; set; }
        }

        /// <summary>
        /// 单一学生主观题做题情况
        /// </summary>
        public class answerForTask_Answerdetail
        {
            /// <summary>
            /// 学生Id
            /// </summary>
            public int studentId { get; set; }
            /// <summary>
            /// 学生名字
            /// </summary>
            public string name { get; set; }
            /// <summary>
            /// 批改结果
            /// </summary>
            public string reviewMsg { get; set; }
            /// <summary>
            /// 批改结果分数
            /// </summary>
            public string reviewScore { get; set; }
            /// <summary>
            /// 学生主观题答案(平板上显示的只有文本类型的)
            /// </summary>
            public string answer { get; set; }
            /// <summary>
            /// 题目是否正确
            /// </summary>
            public string isCorrect { get; set; }
            /// <summary>
            /// 问题Id
            /// </summary>
            public int qid { get; set; }
            /// <summary>
            /// 图片地址拼接
            /// </summary>
            public string[] answerPicUrl { get; set; }
        }

        /// <summary>
        /// Summary counts for one task; finished and total come from the reply and are not derived
        /// from the lists below.
        /// </summary>
        public class answerForTask_Overview
        {
            /// <summary>
            /// Builds studentList up front so callers can add to it without a null check; the
            /// string arrays get no such default and stay null until set.
            /// </summary>
            public answerForTask_Overview()
            {
                studentList = new List<Studentlist>();
            }
            /// <summary>
            /// 完成人数
            /// </summary>
            public int finished { get; set; }
            /// <summary>
            /// 总人数
            /// </summary>
            public int total { get; set; }
            /// <summary>
            /// 完成人列表
            /// </summary>
            public string[] finishedList { get; set; }
            /// <summary>
            /// 全部人 或者 未做题列表
            /// </summary>
            public string[] unfinishedList { get; set; }

            /// <summary>
            /// Unlike the string lists, this carries ids with names, so it is the list to use when
            /// a student must be matched by studentId.
            /// </summary>
            public List<Studentlist> studentList { get; set; }
        }

        /// <summary>
        /// Plain id and name pair for one student in the overview.
        /// </summary>
        public class Studentlist
        {
            public int studentId { get; set; }
            public string studentName { get; set; }
        }
    }
}
