namespace TeacherTerminal.Comm.ARLib
{
    public class Student
    {
        /// <summary>
        /// 行高
        /// </summary>
        internal float StudentHeight;

        /// <summary>
        /// 分割符
        /// </summary>
        internal string Separation = " ";

        /// <summary>
        /// 分割符宽度
        /// </summary>
        internal float SeparationWidth;

        /// <summary>
        /// 姓名
        /// </summary>
        public string Name;

        /// <summary>
        /// 姓名宽度
        /// </summary>
        internal float NameWidth;


        /// <summary>
        /// 显示姓名
        /// </summary>
        public string DisplayName;

        /// <summary>
        /// 回答结果
        /// </summary>
        public string Result;

        /// <summary>
        /// 回答结果宽度
        /// </summary>
        internal float ResultWidth;


        /// <summary>
        /// 显示结果
        /// </summary>
        public string DisplayResult;
        public Student() { }
    }
}
