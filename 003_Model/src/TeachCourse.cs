/*
 * Records one teaching session: the teacher, class, start time and course, plus the exams run in
 * it. The constructor starts ExamList empty. CreateExam builds an ExamModel with a new GUID and a
 * time string, adds it to ExamList and returns it.
 */
using Comm;
using System;
using System.Collections.Generic;

namespace Model
{
    /// <summary>
    /// 教学课件
    /// </summary>
    public class TeachCourse
    {
        /// <summary>
        /// 教学课件ID
        /// </summary>
        public string TeachCourseID { get; set; }
        /// <summary>
        /// 教师ID
        /// </summary>
        public string TeacherID { get; set; }
        /// <summary>
        /// 班级ID
        /// </summary>
        public string ClassID { get; set; }
        /// <summary>
        /// 班级名
        /// </summary>
        public string ClassName { get; set; }
        /// <summary>
        /// 开始时间
        /// </summary>
        public string StartTime { get; set; }

        /// <summary>
        /// 课件ID
        /// </summary>
        public string CourseID { get; set; }
        /// <summary>
        /// 练习集合
        /// </summary>
        public List<ExamModel> ExamList { get; set; }
        //=================================================================================================       
        public TeachCourse(string guid, string teacherID, string classID, string className, string startTime, string courseID)
        {
            TeachCourseID = guid;
            TeacherID = teacherID;
            ClassID = classID;
            ClassName = className;
            StartTime = startTime;
            CourseID = courseID;

            // Starting with an empty list lets CreateExam add at once without a null check.
            ExamList = new List<ExamModel>();
        }
        /// <summary>
        /// 创建练习
        /// </summary>
        /// <param name="examid">练习ID</param>
        /// <param name="classid">班级ID</param>
        public ExamModel CreateExam(string examid,string classid)
        {
            // The exam guid comes from Guid.NewGuid and its start time from the string
            // CommHelp.GetTime returns; classid is not checked against this course's ClassID. The
            // returned object is the one stored in ExamList, so later changes to it show there.
            ExamModel examModel = new ExamModel(System.Guid.NewGuid().ToString(), examid, classid, CommHelp.GetTime());
            ExamList.Add(examModel);
            return examModel;
        }
    }
}
