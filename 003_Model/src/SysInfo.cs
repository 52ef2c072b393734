/*
 * Keeps process-wide settings and paths in static members shared by all callers. init builds every
 * local path from UserName: AppPath under the user's Personal folder, then courses, task and
 * teachcourses folders beneath it, and three JSON file paths inside courses. It creates any folder
 * that is missing. UserName must therefore be set before init, and the path properties stay null
 * until init has run. ClassList starts as an empty list of ClassModel.
 */
using System.Collections.Generic;

namespace Model
{
    /// <summary>
    /// 系统信息
    /// </summary>
    public static class SysInfo
    {
        /// <summary>
        /// ID
        /// </summary>
        public static string ID
        {
            get;
            set;
        }

        /// <summary>
        /// User名
        /// </summary>
        public static string UserName
        {
            get;
            set;
        }

        /// <summary>
        /// 密码
        /// </summary>
        public static string Password
        {
            get;
            set;
        }

        /// <summary>
        /// 课件名
        /// </summary>
        public static string ProjectName
        {
            get;
            set;
        }

        /// <summary>
        /// 教师名
        /// </summary>
        public static string TeacherName
        {
            get;
            set;
        }

        /// <summary>
        /// 服务器地址
        /// </summary>
        public static string ServerUrl
        {
            get;
            set;
        }

        private static string id;

        /// <summary>
        /// 应用程序
        /// </summary>
        public static string AppPath
        {
            get;
            set;
        }

        /// <summary>
        /// 课件包
        /// </summary>
        public static string CoursesPath
        {
            get; set;
        }

        /// <summary>
        /// 下发课件包
        /// </summary>
        public static string TaskPath
        {
            get;
            set;
        }
        /// <summary>
        /// 教学课件包
        /// </summary>
        public static string TeachCoursesPath
        {
            get; set;
        }

        /// <summary>
        /// 本地班级信息
        /// </summary>
        public static string TeacherClassJson
        {
            get;
            set;
        }

        /// <summary>
        /// 本地练习信息
        /// </summary>
        public static string ExamsListsJson
        {
            get;
            set;
        }


        /// <summary>
        /// 本地离线课件信息
        /// </summary>
        public static string OfflineCoursesJson
        {
            get;
            set;
        }
        /// <summary>
        /// 班级信息
        /// </summary>
        public static IList<ClassModel> ClassList
        {
            // ClassList returns the shared list itself, so additions made by one caller are seen
            // by all; the setter may replace it, null included.
            get { return _listClass; }
            set { _listClass = value; }
        } 
        //=================================================================================
        private static IList<ClassModel> _listClass = new List<ClassModel>();

        /// <summary>
        /// 程序初始化
        /// </summary>
        public static void init()
        {
            // Paths are joined with backslashes, Windows style. Example: with UserName "t01",
            // AppPath becomes the Personal folder followed by the fixed subfolder and "t01". A
            // null UserName concatenates as empty, leaving AppPath ending in a backslash.
            AppPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\Solnebex\\" + UserName;
            CoursesPath = AppPath + "\\courses";
            TaskPath = AppPath + "\\task";
            TeachCoursesPath = AppPath + "\\teachcourses";

            // Only paths are set for the JSON files; init does not create them.
            TeacherClassJson = CoursesPath + "\\teacherclass.json";
            ExamsListsJson = CoursesPath + "\\examslists.json";
            OfflineCoursesJson = CoursesPath + "\\offlinecourses.json";

            // AppPath is checked first. Directory.CreateDirectory also makes any missing parent
            // folders, and the Exists checks only skip calls for folders already present.
            if (!System.IO.Directory.Exists(AppPath))
            {
                System.IO.Directory.CreateDirectory(AppPath);
            }

            if (!System.IO.Directory.Exists(CoursesPath))
            {
                System.IO.Directory.CreateDirectory(CoursesPath);
            }
            if (!System.IO.Directory.Exists(TeachCoursesPath))
            {
                System.IO.Directory.CreateDirectory(TeachCoursesPath);
            }
            if (!System.IO.Directory.Exists(TaskPath))
            {
                System.IO.Directory.CreateDirectory(TaskPath);
            }
        }
    }
}
