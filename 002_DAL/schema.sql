-- 本地库结构：库文件不存在时由 DbHelperSQLite 执行一次
CREATE TABLE ExamList (classid TEXT, title TEXT, etype TEXT, id INTEGER, exercise_ids TEXT, coursewares TEXT, exercise_status INTEGER, up_time TEXT, didClasses TEXT, updateTime TEXT, teacherid TEXT);
CREATE TABLE CourseWares (id INTEGER, task_id INTEGER, title TEXT, path TEXT, remote TEXT, stat INTEGER, classid TEXT, created TEXT, updated TEXT);
CREATE TABLE ExerciseList (classid INTEGER, examid INTEGER, id INTEGER, topic TEXT, topic_html TEXT, knowledge_id TEXT, knowledge_name TEXT, topic_pic TEXT, subject TEXT, answer TEXT, html TEXT, created TEXT, question_type INTEGER, difficulty_level INTEGER, answer_num INTEGER, analysis TEXT, exercise_status TEXT, up_status_time TEXT, fenlei INTEGER, analysis_content TEXT, parent_id INTEGER, parent_topic_html TEXT, answer_biaozhun TEXT);
CREATE TABLE ExerciseHistory (id INTEGER PRIMARY KEY AUTOINCREMENT, examid INTEGER, exerciseid INTEGER, studentid INTEGER, classid INTEGER, answer TEXT, bytime TEXT, upstatus TEXT, created DATETIME, parent_id INTEGER);
CREATE TABLE ExerciseForStudent (exerciseid INTEGER, studentid INTEGER, answer TEXT, bytime TEXT, answertime TEXT, upstatus INTEGER);
CREATE TABLE TaskInfo (id INTEGER PRIMARY KEY AUTOINCREMENT, classId INTEGER, addtime TEXT, downloaded INTEGER, teacherid INTEGER, taskId INTEGER, taskType INTEGER, title TEXT, startTime TEXT, endTime TEXT, finished TEXT, total TEXT);
CREATE TABLE TaskExercise (ex_id INTEGER PRIMARY KEY AUTOINCREMENT, taskid INTEGER, id INTEGER, topic TEXT, topic_html TEXT, knowledge_id TEXT, knowledge_name TEXT, topic_pic TEXT, subject TEXT, answer TEXT, html TEXT, created TEXT, question_type INTEGER, difficulty_level INTEGER, answer_num INTEGER, analysis TEXT, exercise_status TEXT, fenlei INTEGER, analysis_content TEXT, parent_id INTEGER, parent_topic_html TEXT, answer_biaozhun TEXT);
CREATE TABLE TaskStudent (id INTEGER PRIMARY KEY AUTOINCREMENT, taskid INTEGER, studentid INTEGER, studentname TEXT, addtime TEXT);
CREATE TABLE TaskSummary (id INTEGER PRIMARY KEY AUTOINCREMENT, taskId INTEGER, taskType INTEGER, finished TEXT, unfinished TEXT, finishedRate TEXT, total TEXT, finishedList TEXT, unfinishedList TEXT, addtime TEXT);
CREATE TABLE TaskAnswerDetail (id INTEGER PRIMARY KEY AUTOINCREMENT, taskid INTEGER, questionid INTEGER, studentId INTEGER, name TEXT, answer TEXT, isCorrect TEXT, reviewScore TEXT, reviewMsg TEXT, answerPicUrl TEXT);
CREATE TABLE log (id INTEGER PRIMARY KEY AUTOINCREMENT, content TEXT, time TEXT, teacherID TEXT, function TEXT, uptime TEXT, upstatus TEXT);
CREATE TABLE Teachers (id INTEGER, UserName TEXT, TeacherName TEXT);
CREATE TABLE Classes (ClassID TEXT, ClassName TEXT, teacherid INTEGER, upstatus INTEGER, uptime TEXT, MD5 TEXT);
CREATE TABLE Students (StudentID TEXT, StudentName TEXT, classId INTEGER, hid TEXT, bindtime TEXT, bindpeople TEXT);
