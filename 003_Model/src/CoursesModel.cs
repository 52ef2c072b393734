/*
 * Describes courses, their courseware packages and the order course lists are shown in.
 * CoursesModel holds a course's fields and a CourseWareList of CourseWareModel packages;
 * CourseWareModel stores one package's IDs, paths, state and time strings. CoursesModelComparer
 * sorts CoursesModel items by three keys. A course whose own ClassID is listed in its DidClasses
 * goes last, a course with CourseOffline set goes before one without, and remaining ties put the
 * larger numeric CourseID first. The types share no state, and the comparer reads only the four
 * properties it sorts on.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Model
{
    /// <summary>
    /// 公共课件类
    /// </summary>
    public class CoursesModel
    {
        /// <summary>
        /// 课件Id构造函数
        /// </summary>
        /// <param name="courseID">课件ID</param>
        /// <param name="courseTitle">课件Title</param>
        public CoursesModel(string courseID, string courseTitle, string classID, string etype, string exercise_Ids, List<CourseWareModel> courseWareList, bool courseOffline,string didClasses,string updateTime,string teacherID)
        {
            // Copies each argument into its backing field; CourseWareDownLoaded has no parameter
            // and starts false. updateTime comes before teacherID in the parameter list, so
            // positional calls must follow that order.
            this._courseid = courseID;
            this._coursetitle = courseTitle;
            this._classid = classID;
            this._etype = etype;
            this._exercise_ids = exercise_Ids;
            this._coursewarelist = courseWareList;
            this._courseoffline = courseOffline;
            this._didClasses = didClasses;
            this._teacherid = teacherID;
            this._updateTime = updateTime;
        }
        /// <summary>
        /// The comparer turns CourseID into an Int32 with Convert.ToInt32: null becomes 0, and text
        /// that is not a whole number, or is outside the Int32 range, throws.
        /// </summary>
        private string _courseid;
        /// <summary>
        /// 教师课件表中主键
        /// </summary>
        public string CourseID
        {
            get { return _courseid; }
            set { _courseid = value; }
        }

        private string _teacherid;
        /// <summary>
        /// 课件创建人
        /// </summary>
        public string teacherid
        {
            get { return _teacherid; }
            set { _teacherid = value; }
        }

        /// <summary>
        /// A comma list of class IDs; CoursesModelComparer looks for ClassID among its separate IDs.
        /// </summary>
        private string _didClasses;
        /// <summary>
        /// 已上课班级ID
        /// </summary>
        public string DidClasses
        {
            get { return _didClasses; }
            set { _didClasses = value; }
        }

        private string _updateTime;
        /// <summary>
        /// 课件最后修改时间
        /// </summary>
        public string updateTime
        {
            get { return _updateTime; }
            set { _updateTime = value; }
        }
        private string _coursetitle;
        /// <summary>
        /// 课件标题
        /// </summary>
        public string CourseTitle
        {
            get { return _coursetitle; }
            set { _coursetitle = value; }
        }

        /// <summary>
        /// ClassID is the value the comparer searches for in DidClasses; a null ClassID never
        /// matches a split entry.
        /// </summary>
        private string _classid;
        /// <summary>
        /// 课件所属班级
        /// </summary>
        public string ClassID
        {
            get { return _classid; }
            set { _classid = value; }
        }
        /// <summary>
        /// The type codes in the summary are held as text, such as "1", not as numbers.
        /// </summary>
        private string _etype;
        /// <summary>
        /// 只存课件类型,1:智能课件 2:资源课件
        /// </summary>
        public string Etype
        {
            get { return _etype; }
            set { _etype = value; }
        }
        /// <summary>
        /// Exercise_Ids is one raw string; nothing here splits or checks it.
        /// </summary>
        private string _exercise_ids;
        /// <summary>
        /// 课件习题关系
        /// </summary>
        public string Exercise_Ids
        {
            get { return _exercise_ids; }
            set { _exercise_ids = value; }
        }
        /// <summary>
        /// Not initialised here, so the list is whatever the constructor received, null included;
        /// the reference is stored, not copied.
        /// </summary>
        private List<CourseWareModel> _coursewarelist;

        public List<CourseWareModel> CourseWareList
        {
            get { return _coursewarelist; }
            set { _coursewarelist = value; }
        }

        /// <summary>
        /// CourseOffline is the comparer's second sort key, after whether the course was taught in
        /// its own class.
        /// </summary>
        private bool _courseoffline;
        /// <summary>
        /// 是否在线下载
        /// </summary>
        public bool CourseOffline
        {
            get { return _courseoffline; }
            set { _courseoffline = value; }
        }
        /// <summary>
        /// Not set by the constructor; it changes only through its setter.
        /// </summary>
        private bool _CourseWareDownLoaded;
        /// <summary>
        /// 是否课件已下载
        /// </summary>
        public bool CourseWareDownLoaded
        {
            get { return _CourseWareDownLoaded; }
            set { _CourseWareDownLoaded = value; }
        }
    }
    /// <summary>
    /// 课件的排序规则:相对最近 OR 智能课件 OR 资源课件
    /// 或者是已经上过的班（有 ，didclass  排序 ）
    /// </summary>
    public class CoursesModelComparer : IComparer<CoursesModel>
    {
        /// <summary>
        /// Orders by three keys in turn. A course whose DidClasses, split on commas, contains its
        /// own ClassID sorts after one that does not. Otherwise a course with CourseOffline true
        /// sorts first, and otherwise the larger numeric CourseID sorts first. When both courses
        /// were taught in their own class, the ID decides at once and CourseOffline is not read.
        /// Example: both untaught, x offline with ID "5", y not offline with ID "9": the result is
        /// -1, so x comes before y despite its smaller ID.
        /// </summary>
        public int Compare(CoursesModel x, CoursesModel y)
        {
            // Two nulls are equal, and a null course sorts before any non-null one.
            if (x == null && y == null)
            {
                return 0;
            }
            else
            {
                if (x != null && y == null)
                {
                    return 1;
                }
                else if (x == null && y != null)
                {
                    return -1;
                }
                else
                {
                    #region  判断didClasses 是否为空
                    // Neither course lists taught classes, so only the offline rule and the ID
                    // apply. Example: both offline, x ID "5", y ID "9": 9.CompareTo(5) is 1, so x
                    // sorts after y and ID 9 comes first.
                    if (string.IsNullOrEmpty(x.DidClasses) && string.IsNullOrEmpty(y.DidClasses))
                    {
                        if (x.CourseOffline && y.CourseOffline)
                        { return Convert.ToInt32(y.CourseID).CompareTo(Convert.ToInt32(x.CourseID)); }
                        else if (!x.CourseOffline && y.CourseOffline)
                        { return 1; }
                        else if (x.CourseOffline && !y.CourseOffline)
                        { return -1; }
                        else
                        { return Convert.ToInt32(y.CourseID).CompareTo(Convert.ToInt32(x.CourseID)); }

                    }
                    else if (!string.IsNullOrEmpty(x.DidClasses) && string.IsNullOrEmpty(y.DidClasses))
                    {                       
                        // Whole IDs are compared, so DidClasses "12" does not match ClassID "1"; a
                        // taught course is pushed after the untaught y.
                        if (x.DidClasses.Split(',').Contains(x.ClassID))
                            return 1;
                        // Reached when x's list exists but lacks its own ClassID; x then counts as
                        // untaught and the offline rule decides as for two untaught courses.
                        if (x.CourseOffline && y.CourseOffline)
                        { return Convert.ToInt32(y.CourseID).CompareTo(Convert.ToInt32(x.CourseID)); }
                        else if (!x.CourseOffline && y.CourseOffline)
                        { return 1; }
                        else if (x.CourseOffline && !y.CourseOffline)
                        { return -1; }
                        else
                        { return Convert.ToInt32(y.CourseID).CompareTo(Convert.ToInt32(x.CourseID)); }

                    }
                    else if (string.IsNullOrEmpty(x.DidClasses) && !string.IsNullOrEmpty(y.DidClasses))
                    {
                        // Mirror of the x case: a y taught in its own class gets -1, placing y
                        // after x.
                        if (y.DidClasses.Split(',').Contains(y.ClassID))
                            return -1;
                        if (x.CourseOffline && y.CourseOffline)
                        { return Convert.ToInt32(y.CourseID).CompareTo(Convert.ToInt32(x.CourseID)); }
                        else if (!x.CourseOffline && y.CourseOffline)
                        { return 1; }
                        else if (x.CourseOffline && !y.CourseOffline)
                        { return -1; }
                        else
                        { return Convert.ToInt32(y.CourseID).CompareTo(Convert.ToInt32(x.CourseID)); }
                    }
                    else
                    {
                        // Both courses have lists, so taught status decides first. Entries are
                        // matched exactly, so a list written as "3, 4" holds " 4" and does not
                        // match ClassID "4".
                        if (x.DidClasses.Split(',').Contains(x.ClassID) && y.DidClasses.Split(',').Contains(y.ClassID))
                        { return Convert.ToInt32(y.CourseID).CompareTo(Convert.ToInt32(x.CourseID)); }
                        else if (x.DidClasses.Split(',').Contains(x.ClassID) && !y.DidClasses.Split(',').Contains(y.ClassID))
                        { return 1; }
                        else if (!x.DidClasses.Split(',').Contains(x.ClassID) && y.DidClasses.Split(',').Contains(y.ClassID))
                        { return -1; }
                        else
                        {
                            // Neither was taught in its own class, so the same offline-then-ID
                            // rule as the other branches applies.
                            if (x.CourseOffline && y.CourseOffline)
                            { return Convert.ToInt32(y.CourseID).CompareTo(Convert.ToInt32(x.CourseID)); }
                            else if (!x.CourseOffline && y.CourseOffline)
                            { return 1; }
                            else if (x.CourseOffline && !y.CourseOffline)
                            { return -1; }
                            else
                            { return Convert.ToInt32(y.CourseID).CompareTo(Convert.ToInt32(x.CourseID)); }
                        }
                    }
                    #endregion
                }
            }

        }
    }



    /// <summary>
    /// 课件Exe记录
    /// </summary>
    public class CourseWareModel
    {
        /// <summary>
        /// Leaves every field null for filling through the properties.
        /// </summary>
        public CourseWareModel()
        { }
        /// <summary>
        /// Copies the nine strings positionally into their fields; all values, IDs and times
        /// included, stay text.
        /// </summary>
        public CourseWareModel(string id, string task_id, string classid, string title, string path, string remote, string stat, string created, string updated)
        {
            this._id = id;
            this._task_id = task_id;
            this._classid = classid;
            this._title = title;
            this._path = path;
            this._remote = remote;
            this._stat = stat;
            this._created = created;
            this._updated = updated;
        }
        private string _id;
        /// <summary>
        /// 主键
        /// </summary>
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        private string _task_id;
        /// <summary>
        /// 关联课件表Id
        /// </summary>
        public string Task_Id
        {
            get { return _task_id; }
            set { _task_id = value; }
        }

        private string _classid;
        /// <summary>
        /// 班级
        /// </summary>
        public string ClassId
        {
            get { return _classid; }
            set { _classid = value; }
        }
        private string _title;
        /// <summary>
        /// 课件名称
        /// </summary>
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }
        private string _path;
        /// <summary>
        /// 本地地址
        /// </summary>
        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }
        private string _remote;
        /// <summary>
        /// 课件包地址
        /// </summary>
        public string Remote
        {
            get { return _remote; }
            set { _remote = value; }
        }

        /// <summary>
        /// Stat holds the codes in the summary as text, so "0", "1" and "2" are strings here.
        /// </summary>
        private string _stat;
        /// <summary>
        /// 状态（0 1 2）
        /// 0为未执行
        /// 1为更新
        /// 2为已执行
        /// </summary>
        public string Stat
        {
            get { return _stat; }
            set { _stat = value; }
        }

        /// <summary>
        /// Created and Updated are kept as strings; nothing here parses or compares them as times.
        /// </summary>
        private string _created;
        /// <summary>
        /// 创建时间
        /// </summary>
        public string Created
        {
            get { return _created; }
            set { _created = value; }
        }

        private string _updated;
        /// <summary>
        /// 修改时间
        /// </summary>
        public string Updated
        {
            get { return _updated; }
            set { _updated = value; }
        }
    }
}
