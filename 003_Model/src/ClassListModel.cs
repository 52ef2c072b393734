/*
 * Holds classes and their students for the class list. StudentModel carries one student's
 * identifiers, class link and binding details. ClassListModel carries a class's ID, name, teacher,
 * upload state and MD5 text, and owns a StudentCollection of StudentModel items. Both types only
 * store values; nothing here loads, checks or links them. A student's classId is an int? and the
 * owning ClassListModel.ClassID is a string, so the two are kept separately and can disagree.
 */
using System.Collections.Generic;

namespace Model
{
    /// <summary>
    /// 学生信息
    /// </summary>
    public class StudentModel
    {
        /// <summary>
        /// id is an integer separate from the string StudentID; nothing here keeps the two in step.
        /// </summary>
        public int id { get; set; }
        public StudentModel()
        {
        }
        private string _studentid;
        public string StudentID
        {
            get { return _studentid; }
            set { _studentid = value; }
        }
        private string _studentname;
        public string StudentName
        {
            get { return _studentname; }
            set { _studentname = value; }
        }

        /// <summary>
        /// Sets only StudentID and StudentName; id stays 0 and the other fields stay null.
        /// </summary>
        public StudentModel(string studentID, string studentName)
        {
            this.StudentID = studentID;
            this.StudentName = studentName;
        }

        private int? _classid;

        public int? classId
        {
            get { return _classid; }
            set { _classid = value; }
        }

        private string _hid;

        public string hid
        {
            get { return _hid; }
            set { _hid = value; }
        }

        private string _bindtime;

        public string bindtime
        {
            get { return _bindtime; }
            set { _bindtime = value; }
        }

        private string _bindpeople;

        public string bindpeople
        {
            get { return _bindpeople; }
            set { _bindpeople = value; }
        }
    }
    /// <summary>
    /// 班级信息
    /// </summary>
    public class ClassListModel
    {
        /// <summary>
        /// Stores the given list itself in place of the default empty one, so passing null leaves
        /// StudentCollection null and later changes to the caller's list show up here.
        /// </summary>
        public ClassListModel(string classID, string className, List<StudentModel> studentCollection)
        {
            this.ClassID = classID;
            this.ClassName = className;
            this.StudentCollection = studentCollection;
        }
        public ClassListModel()
        {
        }
        private string _classid;
        public string ClassID
        {
            get { return _classid; }
            set { _classid = value; }
        }
        private string _classname;
        public string ClassName
        {
            get { return _classname; }
            set { _classname = value; }
        }

        private int? _teacherid;

        public int? teacherid
        {
            get { return _teacherid; }
            set { _teacherid = value; }
        }

        private int? _upstatus;

        public int? upstatus
        {
            get { return _upstatus; }
            set { _upstatus = value; }
        }

        private string _uptime;

        public string uptime
        {
            get { return _uptime; }
            set { _uptime = value; }
        }
        private string _md5;

        public string MD5
        {
            get { return _md5; }
            set { _md5 = value; }
        }

        /// <summary>
        /// The default empty list lets objects built with the parameterless constructor add
        /// students at once without a null check.
        /// </summary>
        private List<StudentModel> _studentcollection = new List<StudentModel>();

        public List<StudentModel> StudentCollection
        {
            get { return _studentcollection; }
            set { _studentcollection = value; }
        }
    }
}
