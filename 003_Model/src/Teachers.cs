/*
 * Holds a teacher's nullable id, user name and teacher name. The type is marked Serializable, and
 * the parameterless constructor leaves all three null.
 */
using System;

namespace Model
{
    /// <summary>
    /// 老师信息
    /// </summary>
    [Serializable]
    public class Teachers
    {
        public Teachers()
        {
        }
        /// <summary>
        /// id is nullable, so a teacher without an ID keeps null rather than 0.
        /// </summary>
        private int? _id;

        public int? id
        {
            get { return _id; }
            set { _id = value; }
        }
        private string _username;

        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName
        {
            get { return _username; }
            set { _username = value; }
        }

        private string _teachername;

        /// <summary>
        /// 教师姓名
        /// </summary>
        public string TeacherName
        {
            get { return _teachername; }
            set { _teachername = value; }
        }
    }
}
