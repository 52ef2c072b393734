/*
 * Holds one student assigned to a task: a row id, task ID, student ID, student name and added
 * time. The ints start at 0 and the strings at null.
 */
namespace Model.Task
{
    /// <summary>
    /// 任务学生
    /// </summary>
    public class TaskStudent
    {
        private int _id;
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private int _taskid;
        public int taskid
        {
            get { return _taskid; }
            set { _taskid = value; }
        }

        /// <summary>
        /// studentid identifies the student and is separate from id; nothing here relates the two.
        /// </summary>
        private int _studentid;
        public int studentid
        {
            get { return _studentid; }
            set { _studentid = value; }
        }

        private string _studentname;
        public string studentname
        {
            get { return _studentname; }
            set { _studentname = value; }
        }

        private string _addtime;
        public string addtime
        {
            get { return _addtime; }
            set { _addtime = value; }
        }
    }
}
