using System.Collections.Generic;

namespace Model.RequestData
{
    /// <summary>
    /// 任务下的习题数据
    /// </summary>
    public class listQuestions
    {
        /// <summary>
        /// 返回的状态码
        /// </summary>
        public string stat { get; set; }
        /// <summary>
        /// 返回的消息内容
        /// </summary>
        public string msg { get; set; }
        /// <summary>
        /// Top-level questions only; nested questions sit in each item's subQuestions, so a flat
        /// count must walk that tree.
        /// </summary>
        public List<Subquestion> data { get; set; }

        /// <summary>
        /// 父类习题的所有属性
        /// </summary>
        public class Subquestion
        {

            /// <summary>
            /// 题目Id
            /// </summary>
            public int id { get; set; }
            /// <summary>
            /// 题目
            /// </summary>
            public string topic { get; set; }
            /// <summary>
            /// 题目Html
            /// </summary>
            public string topic_html { get; set; }
            /// <summary>
            /// Kept as strings as the server sends them; parse before comparing with numeric ids.
            /// </summary>
            public string knowledge_id { get; set; }
            /// <summary>
            /// 知识点
            /// </summary>
            public string knowledge_name { get; set; }
            public string course_id { get; set; }

            /// <summary>
            /// 题目图片
            /// </summary>
            public string topic_pic { get; set; }
            /// <summary>
            /// Free text from the reply, with no mapping to a local enum in this code.
            /// </summary>
            public string subject { get; set; }
            /// <summary>
            /// 答案
            /// </summary>
            public string answer { get; set; }

            /// <summary>
            /// 题目Html对象
            /// </summary>
            public string html { get; set; }
            /// <summary>
            /// 创建时间
            /// </summary>
            public string created { get; set; }
            /// <summary>
            /// 题型
            /// </summary>
            public string question_type { get; set; }
            /// <summary>
            /// Numbers such as difficulty and answer count arrive as strings; convert before doing
            /// arithmetic, and expect empty or non-numeric values.
            /// </summary>
            public string difficulty_level { get; set; }
            public string answer_num { get; set; }
            /// <summary>
            /// 用途
            /// </summary>
            public string yongtu { get; set; }
            /// <summary>
            /// 分类
            /// </summary>
            public string fenlei { get; set; }
            /// <summary>
            /// Raw reply fields kept under the server's names so deserialisation matches them one
            /// to one.
            /// </summary>
            public string mulu2 { get; set; }
            public string catalog_id { get; set; }
            public string answer_biaozhun { get; set; }
            /// <summary>
            /// 小题对象
            /// </summary>
            public List<Subquestion> subQuestions { get; set; }
            /// <summary>
            /// 解析对象
            /// </summary>
            public Analysis[] analysis { get; set; }
        }

        /// <summary>
        /// 习题解析
        /// </summary>
        public class Analysis
        {
            /// <summary>
            /// 解析
            /// </summary>
            public string html { get; set; }
            /// <summary>
            /// 主观题参考答案
            /// </summary>
            public string htmlAs { get; set; }
        }
    }
}
