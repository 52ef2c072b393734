/*
 * Looks up courses in a list held in memory and asks the server about exams and classes. Each
 * server call sends key/value parameters through HttpRequestHelp as a POST and parses the reply as
 * JSON. UpdateDidClass reads the local exam row and writes back its comma-separated list of class
 * ids with one more id added. hasChanged compares the server's update time with the local one.
 */
using System;
using System.Collections.Generic;
using Model;
using DAL;
using Comm;
using Newtonsoft.Json.Linq;
using Comm.Net;

namespace Business 
{
    public class ExamListBus
    {
        /// <summary>
        /// This is the list GetCourse searches. It stays null when the parameterless constructor is
        /// used, and GetCourse then throws.
        /// </summary>
        private List<CoursesModel> _currentCourseList;

        public ExamListBus()
        {
        }

        public ExamListBus(List<CoursesModel> currentCourseList)
        {
            _currentCourseList = currentCourseList;
        }

        /// <summary>
        /// Returns the first course with this id, or null when none matches. The class id is
        /// ignored, so with several classes on one course this returns whichever comes first.
        /// </summary>
        public CoursesModel GetCourse(string courseID)
        {
            return _currentCourseList.Find(delegate(CoursesModel item) { return item.CourseID == courseID; });
        }

        public CoursesModel GetCourse(string courseID, string classid)
        {
            return _currentCourseList.Find(delegate(CoursesModel item) { return item.CourseID == courseID && item.ClassID == classid; });
        }

        /// <summary>
        /// 更新本地已做班级名字
        /// </summary>
        /// <param name="courseID"></param>
        /// <param name="p_classid"></param>
        /// <returns></returns>
        public static bool UpdateDidClass(string courseID, string p_classid)
        {
            // The local exam row must exist; a missing row makes exam null and the field read throws.
            ExamList examList = new ExamList();
            ExamListModel exam = examList.GetModelByID(courseID);
            string didClasses = "";
            // Adds the id to the end of the list, so "3" plus "5" gives "3,5". An id that is
            // already in the list is added again.
            if (!string.IsNullOrEmpty(exam.didClasses))
            {
                didClasses = exam.didClasses + "," + p_classid;
            }
            else
            {
                didClasses = p_classid;
            }
            return examList.UpdateDidClass(courseID, didClasses);
        }

        /// <summary>
        /// Returns true only when the reply's "msg", in lower case, is "exists". A reply without
        /// "msg" throws.
        /// </summary>
        public static bool isUsed(string courseID, string classID)
        {
            List<ParameterObj> paramList = new List<ParameterObj>();
            paramList.Add(new ParameterObj() { Key = "classId", Value = classID });
            paramList.Add(new ParameterObj() { Key = "taskId", Value = courseID });

            HttpRequestHelp helper = new HttpRequestHelp(paramList);
            JObject courseResult = JsonNet.ReadJsonParse(helper.RequestWithBytesPostData(APIUrl.hasDidCourse));
            if (courseResult["msg"].ToString().ToLower() == "exists")
            {
                return true;
            }
            return false;
        }

        public static JArray GetCourseInfoFromServer(string courseID)
        {
            List<ParameterObj> paramList = new List<ParameterObj>();
            paramList.Add(new ParameterObj() { Key = "examId", Value = courseID });
            HttpRequestHelp helper = new HttpRequestHelp(paramList);
            JObject obj = JsonNet.ReadJsonParse(helper.RequestWithBytesPostData(APIUrl.getCourse));
            // Returns null when the reply has no "data".
            return (JArray)obj["data"];
        }

        /// <summary>
        /// Only the first remote entry is read. Equal times return false, so a change is reported
        /// only when the remote time is strictly later.
        /// </summary>
        public static bool hasChanged(CoursesModel localCourse, JArray remoteCourses)
        {
            DateTime remoteTime = Convert.ToDateTime(remoteCourses[0]["updated"].ToString());
            DateTime localTime = Convert.ToDateTime(localCourse.updateTime);
            return DateTime.Compare(remoteTime, localTime) > 0;
        }
    }
}
