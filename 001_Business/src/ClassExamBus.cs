/*
 * Keeps a teacher's classes, students and courses in step between the platform and the local
 * database. The sync methods POST the teacher id and treat a reply "stat" of "0" as success,
 * turning its "data" array into models for the DAL to store. Any other stat leaves local data
 * untouched. Local reads expand each course into one entry per class. Binding edits are flagged
 * per class, and commit2Server later sends them and clears each flag on success. Answer records
 * not yet uploaded are condensed by CreateUploadExamModel into per-exercise results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Comm;
using DAL;
using Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Business
{
    /// <summary>
    /// 教师的班级、学生和课程：与平台同步，读写本地库
    /// </summary>
    public class ClassExamBus
    {
        private readonly ClassListDAL classDal = new ClassListDAL();

        /// <summary>
        /// 从平台取教师的班级和学生（含答题器绑定），替换本地的
        /// </summary>
        public void syncTeacherClassesAndStudents()
        {
            // Uses the current SysInfo.ID as the teacher.
            JObject reply = Post(APIUrl.syncTeacherClassesAndStudents, new ParameterObj { Key = "teacherId", Value = SysInfo.ID });
            // A stat other than "0" returns silently. Network and parse errors throw from Post
            // instead.
            if (reply["stat"].ToString() != "0")
            {
                return;
            }
            List<ClassListModel> classes = new List<ClassListModel>();
            foreach (JToken item in reply["data"])
            {
                List<StudentModel> students = new List<StudentModel>();
                foreach (JToken s in item["students"])
                {
                    // Each of these fields must be present: a missing one reads as null, and
                    // ToString on it throws.
                    students.Add(new StudentModel(s["student_id"].ToString(), s["student_name"].ToString())
                    {
                        hid = s["hid"].ToString(),
                        bindtime = s["bindtime"].ToString(),
                        bindpeople = s["bindpeople"].ToString()
                    });
                }
                // uptime records when this sync ran, in local time.
                classes.Add(new ClassListModel(item["class_id"].ToString(), item["class_name"].ToString(), students) { uptime = CommHelp.GetTime() });
            }
            // The teacher's whole set of classes is handed over at once.
            classDal.ReplaceTeacherClasses(SysInfo.ID, classes);
        }

        /// <summary>
        /// 从平台取教师的课程，写入本地；课件的下载状态保留本地的
        /// </summary>
        public void UpdateExamList()
        {
            JObject reply = Post(APIUrl.UpdateExamList, new ParameterObj { Key = "teacherId", Value = SysInfo.ID });
            if (reply["stat"].ToString() != "0")
            {
                return;
            }
            // Created once per call and reused for every course and class below.
            CourseWaresBus courseWaresBus = new CourseWaresBus();
            List<ExamListModel> exams = new List<ExamListModel>();
            foreach (JToken item in reply["data"])
            {
                ExamListModel exam = new ExamListModel();
                exam.id = Convert.ToInt32(item["id"]);
                // Keeps the text before the first '|' in each comma-separated entry, so
                // "12|x,15|y" becomes "12,15". Empty entries are dropped.
                exam.classid = string.Join(",", item["classlist"].ToString().Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(c => c.Split('|')[0]));
                exam.title = item["title"].ToString();
                exam.etype = item["examType"].ToString();
                exam.exercise_ids = item["exerciseIds"].ToString();
                exam.exercise_status = 0;
                // Optional fields become "" when absent from the reply.
                exam.didClasses = item["didClasses"] == null ? "" : item["didClasses"].ToString();
                exam.updateTime = item["updated"] == null ? "" : item["updated"].ToString();
                exam.teacherid = SysInfo.ID;
                exam.coursewares = new List<CourseWareModel>();
                // Each courseware is added once per class. A course with 2 coursewares and classid
                // "12,15" gets 4 entries, and the local download state is looked up separately for
                // each class.
                foreach (string classId in exam.classid.Split(','))
                {
                    // One status applies to every courseware of the course in this class. It is
                    // stored as the enum's numeric value in text form.
                    string stat = ((int)(courseWaresBus.ExistsCourseWaresStat(exam.id.Value, classId) ? Model.Enum.Enum_CourseWares_Stat.Downloaded : Model.Enum.Enum_CourseWares_Stat.NotDownLoad)).ToString();
                    foreach (JToken crs in item["coursewares"])
                    {
                        exam.coursewares.Add(new CourseWareModel(crs["id"].ToString(), crs["task_id"].ToString(), classId, crs["title"].ToString(),
                            crs["path"].ToString(), crs["remote"].ToString(), stat, crs["created"].ToString(), crs["updated"].ToString()));
                    }
                }
                exams.Add(exam);
            }
            CreateExamListData(exams);
        }

        /// <summary>
        /// 本地的课程，每个课程在每个班级一条
        /// </summary>
        public List<CoursesModel> GetExamList(string teacherId)
        {
            // A course whose classid is "12,15" yields two entries, each carrying the coursewares
            // stored for that class.
            CourseWareDAL courseWareDal = new CourseWareDAL();
            List<CoursesModel> list = new List<CoursesModel>();
            foreach (ExamListModel exam in new ExamList().GetExamList(teacherId))
            {
                foreach (string classId in (exam.classid ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    list.Add(new CoursesModel(exam.id.ToString(), exam.title, classId, exam.etype, exam.exercise_ids,
                        courseWareDal.GetListByCourse(exam.id.Value, classId), false, exam.didClasses, exam.updateTime, exam.teacherid));
                }
            }
            return list;
        }

        public List<CoursesModel> GetClassCourse(string classId, List<CoursesModel> allCourseList)
        {
            // ClassID is compared as an exact string.
            return allCourseList.FindAll(c => c.ClassID == classId);
        }

        /// <summary>
        /// 按本地库填写习题和课件是否已下载
        /// </summary>
        public List<CoursesModel> getOfflineCourses(List<CoursesModel> courseList)
        {
            ExerciseBus exerciseBus = new ExerciseBus();
            CourseWaresBus courseWaresBus = new CourseWaresBus();
            // Changes the given models in place and returns the same list.
            foreach (CoursesModel course in courseList)
            {
                // CourseID and ClassID must be numeric text, otherwise Convert throws.
                course.CourseOffline = exerciseBus.GetExerciseExists(Convert.ToInt32(course.CourseID), Convert.ToInt32(course.ClassID));
                course.CourseWareDownLoaded = courseWaresBus.ExistsCourseWaresStat(Convert.ToInt32(course.CourseID), course.ClassID);
            }
            return courseList;
        }

        public List<ClassListModel> GetTeacherClassesFromLocal(string teacherId)
        {
            return classDal.GetTeacherClasses(teacherId, false);
        }

        /// <summary>
        /// 班级的绑定有本地改动，等待提交到平台
        /// </summary>
        public void increaseClassVersionInLocal(string classId, string teacherId)
        {
            // Status 1 marks the class as changed. commit2Server selects classes through
            // GetTeacherClasses(..., true) and resets the status to 0 after a successful upload.
            classDal.SetUpStatus(classId, teacherId, 1);
        }

        /// <summary>
        /// 把有本地改动的班级的绑定提交到平台
        /// </summary>
        public void commit2Server()
        {
            foreach (ClassListModel cls in classDal.GetTeacherClasses(SysInfo.ID, true))
            {
                string json = JsonConvert.SerializeObject(new
                {
                    teacherId = SysInfo.ID,
                    classId = cls.ClassID,
                    students = cls.StudentCollection.Select(s => new { studentId = s.StudentID, hid = s.hid, bindtime = s.bindtime, bindpeople = s.bindpeople })
                });
                // HttpRequestHelp joins key=value pairs without encoding, so the JSON is
                // URL-encoded here. Otherwise any & or = inside it would split the form body.
                JObject reply = Post(APIUrl.commit2Server, new ParameterObj { Key = "json", Value = CommHelp.UrlEncode(json) });
                // A class whose upload is rejected keeps status 1 and is sent again on the next
                // call. An exception stops the loop for the remaining classes.
                if (reply["stat"].ToString() == "0")
                {
                    classDal.SetUpStatus(cls.ClassID, SysInfo.ID, 0);
                }
            }
        }

        public static void CreateExamListData(IList<ExamListModel> examList)
        {
            new ExamList().AddExamList(examList);
        }

        /// <summary>
        /// 由本地未上传的答题记录生成课程在班级中的答题结果（无记录时 data 为空表）
        /// </summary>
        public static ExamModel CreateUploadExamModel(string examId, string classId)
        {
            // Each call gets a new GUID as its record id and starts with an empty data list.
            ExamModel exam = new ExamModel(Guid.NewGuid().ToString(), examId, classId, CommHelp.GetTime());
            exam.data = new List<EResultModelCollection>();
            List<ExerciseHistoryModel> rows = new List<ExerciseHistoryModel>();
            ExerciseHistoryDAL dal = new ExerciseHistoryDAL();
            foreach (System.Data.DataRow row in dal.GetNoUpdateHistorysByExamid(examId, classId).Tables[0].Rows)
            {
                ExerciseHistoryModel model = dal.DataRowToModel(row);
                // created is read directly from the row as a DateTime. The start and end times
                // below come from it.
                model.created = Convert.ToDateTime(row["created"]);
                rows.Add(model);
            }
            if (rows.Count == 0)
            {
                // With no pending rows, the model is returned without start or end times.
                return exam;
            }
            List<ExerciseListModel> exercises = new ExerciseBus().GetExer(Convert.ToInt32(examId), Convert.ToInt32(classId));
            // Grouping by student id keeps a repeated roster entry from making ToDictionary throw;
            // the first name wins.
            Dictionary<string, string> names = StudentsBus.getStudentsOfClass(Convert.ToInt32(classId)).GroupBy(s => s.StudentID).ToDictionary(g => g.Key, g => g.First().StudentName);
            exam.starttime = Time(rows.Min(r => r.created));
            exam.endtime = Time(rows.Max(r => r.created));
            foreach (var group in rows.GroupBy(r => r.exerciseid))
            {
                // An exercise missing from the local list gets a blank model, so its knowledge
                // fields and answer are left at their defaults.
                ExerciseListModel exercise = exercises.Find(e => e.id == group.Key) ?? new ExerciseListModel();
                EResultModelCollection collection = new EResultModelCollection(group.Key.ToString(), Time(group.Min(r => r.created)), exercise.knowledge_id, exercise.knowledge_name);
                collection.endtime = Time(group.Max(r => r.created));
                collection.parentId = group.First().parent_id;
                // 学生多次作答时取最后一次
                collection.result = group.GroupBy(r => r.studentid).Select(g => g.OrderBy(r => r.created).Last()).Select(r => new EResultModel(r.studentid.ToString())
                {
                    name = names.ContainsKey(r.studentid.ToString()) ? names[r.studentid.ToString()] : "",
                    answer = r.answer,
                    duration = r.bytime,
                    answertime = Time(r.created)
                }).ToList();
                // Answers are compared as exact, case-sensitive strings.
                int right = collection.result.Count(r => r.answer == exercise.answer);
                collection.right = right.ToString();
                // The group is never empty, so Count is at least 1. For example, 2 right out of 3
                // students gives "66.67%".
                collection.correctrate = Math.Round(right * 100m / collection.result.Count, 2) + "%";
                exam.data.Add(collection);
            }
            return exam;
        }

        /// <summary>
        /// 上传成功后：清除该课程在该班级的题目使用状态
        /// </summary>
        public static bool updateAllExerciseHistory(string examId, string classId)
        {
            // Always returns true once ClearStatus returns. ClearStatus takes the class first,
            // then the course.
            new ExerciseBus().ClearStatus(Convert.ToInt32(classId), Convert.ToInt32(examId));
            return true;
        }

        private static string Time(DateTime time)
        {
            // Same format as CommHelp.GetTime.
            return time.ToString("yyyy-MM-dd HH:mm:ss");
        }

        private static JObject Post(string url, params ParameterObj[] parameters)
        {
            // A network failure or a non-JSON reply throws to the caller.
            return JObject.Parse(new HttpRequestHelp(parameters.ToList()).RequestWithBytesPostData(url));
        }
    }
}
