/*
 * Builds the teaching platform's API addresses from the ServerUrl setting. Each property
 * recomputes its address on every read, so a ServerUrl changed through ConfigHelp.SetValue is used
 * from the next access onward.
 */
namespace Comm
{
    /// <summary>
    /// 教学平台接口地址，都以配置项 ServerUrl 为根
    /// </summary>
    public static class APIUrl
    {
        /// <summary>
        /// Trailing slashes are trimmed before "/api/" is appended, so "X/" and "X" both give
        /// "X/api/Clogin". An unset ServerUrl reads as "" and yields the relative "/api/Clogin".
        /// </summary>
        private static string Api(string name)
        {
            return ConfigHelp.GetValue("ServerUrl").TrimEnd('/') + "/api/" + name;
        }

        public static string Clogin { get { return Api("Clogin"); } }
        public static string ErrorLog { get { return Api("ErrorLog"); } }
        public static string BehaviorLog { get { return Api("BehaviorLog"); } }
        public static string hasDidCourse { get { return Api("hasDidCourse"); } }
        public static string getCourse { get { return Api("getCourse"); } }
        public static string ListQuestions { get { return Api("ListQuestions"); } }
        public static string questionListForTask { get { return Api("questionListForTask"); } }
        public static string taskList { get { return Api("taskList"); } }
        public static string answerForTask { get { return Api("answerForTask"); } }
        public static string UploadCAnswer { get { return Api("UploadCAnswer"); } }
        public static string syncTeacherClassesAndStudents { get { return Api("syncTeacherClassesAndStudents"); } }
        public static string UpdateExamList { get { return Api("UpdateExamList"); } }
        public static string commit2Server { get { return Api("commit2Server"); } }
    }
}
