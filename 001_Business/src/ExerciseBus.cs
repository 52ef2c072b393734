/*
 * Builds exercise models and statistics HTML for a class's exercises, and saves questions fetched
 * from the server into the local exercise table through ExerciseListDAL. GetExerciseList reads one
 * JSON file per exercise id from the course folder. ExerciseStatistics and the private helpers
 * count student answers per option. RightAnswerAndAnalysisHtml combines a factory-built question's
 * answer and statistics with the analysis text. Add and saveQuestion2Local store a downloaded
 * question, or each of its sub-questions, replacing any earlier row. The other methods pass
 * through to the DAL. Option numbers map to letters or true/false labels through the two
 * dictionaries, and the count arrays are indexed by option number minus one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Model;
using Model.Enum;
using DAL;
using System.IO;
using Comm;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Comm.Net;

namespace Business
{
    public class ExerciseBus
    {
        /// <summary>
        /// Maps option numbers to letters, 1 to "A" through 8 to "H". The statistics code indexes
        /// its count arrays with Key - 1, so only eight options have letters.
        /// </summary>
        public Dictionary<int, string> ChoiceAnswer = new Dictionary<int, string>();
        /// <summary>
        /// Labels for the two true/false options. True/false answers are stored as the digit
        /// strings "1" and "2", which the statistics code compares against these keys.
        /// </summary>
        public Dictionary<int, string> CheckAnswer = new Dictionary<int, string>();
        /// <summary>
        /// CSS class for the bar being rendered. It is instance state and is set again before each
        /// bar is appended.
        /// </summary>
        private string progressBarClass = "correct-jd";

        public ExerciseBus()
        {
            ChoiceAnswer.Add(1, "A");
            ChoiceAnswer.Add(2, "B");
            ChoiceAnswer.Add(3, "C");
            ChoiceAnswer.Add(4, "D");
            ChoiceAnswer.Add(5, "E");
            ChoiceAnswer.Add(6, "F");
            ChoiceAnswer.Add(7, "G");
            ChoiceAnswer.Add(8, "H");
            CheckAnswer.Add(1, "正确");
            CheckAnswer.Add(2, "错误");
        }

        /// <summary>
        /// The coursePath argument is replaced by SysInfo.CoursesPath plus the course id. Every
        /// comma-separated id in Exercise_Ids names a file "&lt;id&gt;.json". Ids without a file
        /// are skipped, so the list can be shorter than the id list, and it keeps the order of the
        /// ids.
        /// </summary>
        public List<ExerciseListModel> GetExerciseList(string coursePath, string CourseID, CoursesModel currentCourse)
        {
            coursePath = SysInfo.CoursesPath + "\\" + CourseID;
            List<ExerciseListModel> list = new List<ExerciseListModel>();
            string[] exerciseIds = currentCourse.Exercise_Ids.Split(',');
            foreach (string exerciseId in exerciseIds)
            {
                string file = coursePath + "\\" + exerciseId + ".json";
                if (File.Exists(file))
                {
                    JObject jO = JsonNet.ReadJsonFile(file);
                    // Only the first element of "data" is read.
                    JObject question = (JObject)jO["data"][0];

                    ExerciseListModel exercise = new ExerciseListModel(Convert.ToInt32(question["id"]));
                    exercise.topic = question["topic"].ToString();
                    exercise.topic_html = question["topic_html"].ToString();
                    exercise.html = question["html"].ToString();
                    exercise.answer = question["answer"].ToString();
                    exercise.answer_num = Convert.ToInt32(question["answer_num"]);
                    exercise.difficulty_level = Convert.ToInt32(question["difficulty_level"]);
                    exercise.knowledge_id = question["knowledge_id"].ToString();
                    exercise.knowledge_name = question["knowledge_name"].ToString();
                    exercise.question_type = Convert.ToInt32(question["question_type"]);
                    exercise.subject = question["subject"].ToString();
                    exercise.created = question["created"].ToString();
                    // The analysis fields are filled only when "analysis" is not empty. Its first
                    // element then supplies both the html and the htmlAs text.
                    if (question["analysis"].ToString() != "" && question["analysis"].ToString() != null)
                    {
                        exercise.analysis = question["analysis"][0]["html"].ToString();
                        exercise.analysisContent = question["analysis"][0]["htmlAs"].ToString();
                    }
                    list.Add(exercise);
                }
            }
            return list;
        }

        public bool isObjectively(ExerciseListModel question)
        {
            // The three types that can be counted per option are Enum_QuestionType.多选题, 单选题 and
            // 判断题. Statistics are drawn only for these.
            if (question.question_type == (int)Enum_QuestionType.多选题 || question.question_type == (int)Enum_QuestionType.单选题 || question.question_type == (int)Enum_QuestionType.判断题)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns "" for other question types, and also when result is null. Otherwise it returns
        /// one div holding a bar per option. Each bar shows the count over all responders, and its
        /// tooltip lists the names of the students who chose it. With isOverQuestion every bar gets
        /// "error-jd". Without it, bars for options in the correct answer get "correct-jd".
        /// </summary>
        public string ExerciseStatistics(EResultModelCollection exerciseResults, ExerciseListModel currentExercise, bool isOverQuestion = true)
        {
            if (!isObjectively(currentExercise))
            {
                return "";
            }
            // The lookup gives names for the tooltips. A duplicate StudentID makes Add throw. An
            // answer whose id is not a student of the class throws KeyNotFoundException when its
            // name is looked up.
            List<StudentModel> students = StudentsBus.getStudentsOfClass(currentExercise.classid);
            Dictionary<string, StudentModel> dicStu = new Dictionary<string, StudentModel>();
            foreach (StudentModel item in students)
            {
                dicStu.Add(item.StudentID, item);
            }
            Dictionary<string, string> dicChoiceAnswerStatistics = new Dictionary<string, string>();
            StringBuilder exerciseResult = new StringBuilder("");
            if (currentExercise.question_type == (int)Enum_QuestionType.判断题)
            {
                // This sets answer_num on the caller's model as well, so later users of the model
                // see 2.
                currentExercise.answer_num = 2;
            }
            // One counter per option. An answer_num above 8 throws in the loop below, because
            // ChoiceAnswer has no letter for 9.
            int[] answerStatistics = new int[Convert.ToInt16(currentExercise.answer_num)];

            for (int i = 0; i < answerStatistics.Length; i++)
            {
                answerStatistics[i] = 0;
                // Name lists are keyed by letter for every type, so true/false options 1 and 2 are
                // stored under "A" and "B".
                dicChoiceAnswerStatistics.Add(ChoiceAnswer[i + 1], "");
            }

            int all = 0;
            int right = 0;
            String answerTemp = string.Empty;
            if (exerciseResults.result != null)
            {
                foreach (EResultModel answerResult in exerciseResults.result)
                {
                    all++;

                    answerTemp = answerResult.answer;

                    if (answerTemp == currentExercise.answer)
                        right++;

                    // All eight letters are checked for every answer, whatever answer_num is.
                    foreach (var item in ChoiceAnswer)
                    {
                        if (currentExercise.question_type == (int)Enum_QuestionType.多选题)
                        {
                            // For multiple choice a letter counts when it appears anywhere in the
                            // answer, so "A,C" adds one to A and one to C.
                            if (answerTemp.Contains(item.Value))
                            {
                                answerStatistics[item.Key - 1] += 1;
                                if (dicChoiceAnswerStatistics[item.Value] == "")
                                {
                                    dicChoiceAnswerStatistics[item.Value] = dicStu[answerResult.id].StudentName;
                                }
                                else
                                {
                                    dicChoiceAnswerStatistics[item.Value] = dicChoiceAnswerStatistics[item.Value] + "," + dicStu[answerResult.id].StudentName;
                                }
                            }
                        }
                        else if (currentExercise.question_type == (int)Enum_QuestionType.判断题)
                        {
                            // True/false answers match by digit, so "2" counts for option 2. Keys
                            // 3 to 8 never match.
                            if (answerTemp == item.Key.ToString())
                            {
                                answerStatistics[item.Key - 1] += 1;
                                if (dicChoiceAnswerStatistics[item.Value] == "")
                                {
                                    dicChoiceAnswerStatistics[item.Value] = dicStu[answerResult.id].StudentName;
                                }
                                else
                                {
                                    dicChoiceAnswerStatistics[item.Value] = dicChoiceAnswerStatistics[item.Value] + "," + dicStu[answerResult.id].StudentName;
                                }
                            }
                        }
                        else
                        {
                            // A single-choice answer must equal the letter exactly, so "B" counts
                            // only for option B.
                            if (answerTemp == item.Value)
                            {
                                answerStatistics[item.Key - 1] += 1;
                                if (dicChoiceAnswerStatistics[item.Value] == "")
                                {
                                    dicChoiceAnswerStatistics[item.Value] = dicStu[answerResult.id].StudentName;
                                }
                                else
                                {
                                    dicChoiceAnswerStatistics[item.Value] = dicChoiceAnswerStatistics[item.Value] + "," + dicStu[answerResult.id].StudentName;
                                }
                            }
                        }
                    }
                }

                exerciseResult.Append("<div class=\"ifd-skxx-zgdt\">");


                for (int j = 1; j <= Convert.ToInt16(currentExercise.answer_num); j++)
                {
                    // Share of responders picking option j, e.g. 3 of 12 gives 25. When nobody
                    // answered, every bar is 0.
                    decimal percent = all == 0 ? 0 : (Convert.ToDecimal(answerStatistics[j - 1]) / Convert.ToDecimal(all)) * 100;
                    // Under isOverQuestion no bar is marked correct. The label is the CheckAnswer
                    // text for true/false and the letter otherwise.
                    if (isOverQuestion)
                    {
                        progressBarClass = "error-jd";
                        string answerChar = currentExercise.question_type == (int)Enum_QuestionType.判断题 ? CheckAnswer[j] : ChoiceAnswer[j];
                        exerciseResult.Append("<div class=\"dtjs-wrap\"><span class=\"dtjs-left\">" + answerChar + "</span><span class=\"dtjs-mid\"><i title='" + dicChoiceAnswerStatistics[ChoiceAnswer[j]] + "' class=\"jindu " + progressBarClass + "\" style=\"width: " + percent + "%;\"></i></span><span class=\"dtjs-right\">" + answerStatistics[j - 1] + "/" + all + "</span></div>");
                    }
                    else
                    {
                        if (currentExercise.question_type == (int)Enum_QuestionType.判断题)
                        {
                            // The comparison ignores case. An answer of "1" marks the first bar
                            // correct and the second wrong.
                            if (j.ToString().ToLower() != currentExercise.answer.ToLower())
                            {
                                progressBarClass = "error-jd";
                            }
                            else
                            {
                                progressBarClass = "correct-jd";
                            }
                            exerciseResult.Append("<div class=\"dtjs-wrap\"><span class=\"dtjs-left\">" + CheckAnswer[j] + "</span><span class=\"dtjs-mid\"><i title='" + dicChoiceAnswerStatistics[ChoiceAnswer[j]] + "' class=\"jindu " + progressBarClass + "\" style=\"width: " + percent + "%;\"></i></span><span class=\"dtjs-right\">" + answerStatistics[j - 1] + "/" + all + "</span></div>");
                        }
                        else
                        {
                            // A multiple-choice answer such as "A,C" marks each of its letters.
                            if (!currentExercise.answer.ToLower().Contains(ChoiceAnswer[j].ToLower()))
                            {
                                progressBarClass = "error-jd";
                            }
                            else
                            {
                                progressBarClass = "correct-jd";
                            }
                            exerciseResult.Append("<div class=\"dtjs-wrap\"><span class=\"dtjs-left\">" + ChoiceAnswer[j] + "</span><span class=\"dtjs-mid\"><i title='" + dicChoiceAnswerStatistics[ChoiceAnswer[j]] + "' class=\"jindu " + progressBarClass + "\" style=\"width: " + percent + "%;\"></i></span><span class=\"dtjs-right\">" + answerStatistics[j - 1] + "/" + all + "</span></div>");
                        }
                    }
                }
                exerciseResult.Append("</div>");
            }

            return exerciseResult.ToString();
        }

        /// <summary>
        /// Counts all responders and exact matches with the correct answer, then appends the total,
        /// the correct count and the rate through CommHelp. When result is null nothing is
        /// appended. The counts per option are only tallied and are not written out.
        /// </summary>
        private void getSingleChoiceStatisticsHtml(
            StringBuilder resultInfo,
            EResultModelCollection exerciseResults,
            Model.ExerciseListModel currentExercise)
        {
            int[] answerStatistics = new int[Convert.ToInt16(currentExercise.answer_num)];
            for (int i = 0; i < answerStatistics.Length; i++)
            {
                answerStatistics[i] = 0;
            }

            int all = 0;
            int right = 0;
            String answerTemp = string.Empty;

            if (exerciseResults.result != null)
            {
                foreach (EResultModel exerciseResult in exerciseResults.result)
                {
                    all++;

                    answerTemp = exerciseResult.answer;

                    if (answerTemp == currentExercise.answer)
                        right++;

                    foreach (var item in ChoiceAnswer)
                    {
                        if (answerTemp == item.Value)
                        {
                            answerStatistics[item.Key - 1] += 1;
                        }
                    }
                }

                resultInfo.Append(CommHelp.AddFontNoBr("总共答题：" + all.ToString() + "人"));
                resultInfo.Append(CommHelp.AddFont("正确选择：" + right.ToString() + "人"));
                // Rounded to two decimals before scaling, e.g. 2 of 3 becomes 0.67 and then 67%.
                // Zero responders show 0%.
                resultInfo.Append(
                    CommHelp.AddFontNoBr(
                        "正确率：" + (all == 0 ? 0 : Math.Round(Convert.ToDecimal(right) / Convert.ToDecimal(all), 2) * 100) + "%"));
            }
        }

        /// <summary>
        /// Works like the single-choice helper but tallies options by the digits "1" and "2" and
        /// returns its own string. It reads result without a null check. Its array has answer_num
        /// slots, so it relies on answer_num being 2 for this type.
        /// </summary>
        public string getTrueOrFalseStatisticsHtml(
            EResultModelCollection exerciseResults,
            Model.ExerciseListModel currentExercise)
        {
            StringBuilder resultInfo = new StringBuilder();
            int[] answerStatistics = new int[Convert.ToInt16(currentExercise.answer_num)];

            for (int i = 0; i < answerStatistics.Length; i++)
            {
                answerStatistics[i] = 0;
            }

            int all = 0;
            int right = 0;
            String answerTemp = string.Empty;
            // A null result makes this loop throw.
            foreach (EResultModel exerciseResult in exerciseResults.result)
            {
                all++;
                answerTemp = exerciseResult.answer;
                if (answerTemp == currentExercise.answer)
                    right++;
                foreach (var item in CheckAnswer)
                {
                    if (answerTemp == item.Key.ToString())
                    {
                        answerStatistics[item.Key - 1] += 1;
                    }
                }
            }

            resultInfo.Append(CommHelp.AddFontNoBr("总共答题：" + all.ToString() + "人"));
            resultInfo.Append(CommHelp.AddFont("正确选择：" + right.ToString() + "人"));
            resultInfo.Append(
                CommHelp.AddFontNoBr("正确率：" + (all == 0 ? 0 : Math.Round(Convert.ToDecimal(right) / Convert.ToDecimal(all), 2) * 100) +
                                     "%"));
            return resultInfo.ToString();
        }

        /// <summary>
        /// Adds the analysis only when analysisContent is set and HttpRequestHelp reports the
        /// machine online. Otherwise only a line break is returned.
        /// </summary>
        public string getQuestionAnalysisHtml(ExerciseListModel currentExercise, double zoomFactor)
        {
            if (currentExercise.analysisContent != null && HttpRequestHelp.isOnline())
            {
                return currentExercise.analysisContent + "<br/>";
            }
            return "<br/>";
        }

        /// <summary>
        /// Counts like the single-choice helper, but each letter contained in an answer adds to
        /// that option. An answer is right only when its string equals the stored answer exactly,
        /// so a different order or different separators count as wrong.
        /// </summary>
        private void getMultipleChoiceStatisticsHtml(
            StringBuilder resultInfo,
            EResultModelCollection exerciseResults,
            Model.ExerciseListModel currentExercise)
        {
            int[] answerStatistics = new int[Convert.ToInt16(currentExercise.answer_num)];
            for (int i = 0; i < answerStatistics.Length; i++)
            {
                answerStatistics[i] = 0;
            }

            int all = 0;
            int right = 0;
            String answerTemp = string.Empty;

            if (exerciseResults.result != null)
            {
                foreach (EResultModel exerciseResult in exerciseResults.result)
                {
                    all++;

                    answerTemp = exerciseResult.answer;

                    if (answerTemp == currentExercise.answer)
                        right++;

                    foreach (var item in ChoiceAnswer)
                    {
                        if (answerTemp.Contains(item.Value))
                        {
                            answerStatistics[item.Key - 1] += 1;
                        }
                    }
                }

                resultInfo.Append(CommHelp.AddFontNoBr("总共答题：" + all.ToString() + "人"));
                resultInfo.Append(CommHelp.AddFont("正确选择：" + right.ToString() + "人"));
                resultInfo.Append(
                    CommHelp.AddFontNoBr(
                        "正确率：" + (all == 0 ? 0 : Math.Round(Convert.ToDecimal(right) / Convert.ToDecimal(all), 2) * 100) + "%"));
            }
        }

        //正确答案及解析
        public string RightAnswerAndAnalysisHtml(
            ExerciseListModel currentExercise,
            ExamModel exam,
            double zoomFactor)
        {
            StringBuilder information = new StringBuilder();
            try
            {
                // The factory picks the IQuestion implementation for the exercise. The answer, the
                // statistics for this exam's results and the analysis are appended in that order.
                IQuestion quest = Question.QuestionFactory.GetQuestion(currentExercise);
                EResultModelCollection exerciseResults = exam.GetExerciseResults(currentExercise.id.ToString());
                information.Append(quest.getAnswer());
                information.Append(quest.getResultStatisticsHtml(exerciseResults));
                information.Append(getQuestionAnalysisHtml(currentExercise, zoomFactor));
            }
            catch (Exception e)
            {
                // On failure the partial text is kept once, in a div with HTML comments removed.
                information = new StringBuilder(
                    "<div>" + Regex.Replace(information.ToString(), @"<\s?!\s?-\s?-.*?-\s?-\s?>", "") + "</div>");
                // The log names "btnRight_Click" and the time with the exception.
                SysLog.Log(SysInfo.ID, CommHelp.GetTime(), "btnRight_Click", e);
            }
            return information.ToString();
        }

        /// <summary>
        /// data[0] must exist, or the first read throws. For sub-questions jO is passed on, so each
        /// child takes its difficulty, parent id, parent topic and picture from the parent.
        /// </summary>
        public void Add(JObject jO, int examid, int classid)
        {
            try
            {
                // A question with sub-questions saves each child under the parent data; otherwise
                // the top item is saved alone. Any error is logged and passed on to the caller.
                if (jO["data"][0]["subQuestions"].ToString() != "" && jO["data"][0]["subQuestions"].Count() > 0)
                {
                    foreach (JToken item in jO["data"][0]["subQuestions"])
                    {
                        saveQuestion2Local(item, examid, classid, jO);
                    }
                }
                else
                {
                    saveQuestion2Local(jO["data"][0], examid, classid);
                }
            }
            catch (Exception ex)
            {
                SysLog.Log(ex);
                throw;
            }

        }

        /// <summary>
        /// 保存到本地表：tb_ExerciseList
        /// </summary>
        /// <param name="jO"></param>
        /// <param name="item"></param>
        private static void saveQuestion2Local(JToken item, int examid, int classid, JObject jO = null)
        {
            // topic_pic is set only from parent JSON, so only sub-questions saved with their
            // parent can get a downloaded picture.
            string topic_pic = "";
            ExerciseListModel question = new ExerciseListModel();
            // The first element of "analysis" must exist and hold "html" and "htmlAs", or the save
            // throws before anything is stored.
            question.analysis = item["analysis"][0]["html"].ToString();
            question.analysisContent = item["analysis"][0]["htmlAs"].ToString();
            question.fenlei = item["fenlei"].ToString().SafeToInt();
            question.answer = item["answer"].ToString();
            question.answer_biaozhun = item["answer_biaozhun"].ToString();
            // An empty answer_num is stored as 0.
            if (string.IsNullOrEmpty(item["answer_num"].ToString()))
            {
                question.answer_num = 0;
            }
            else
            {
                question.answer_num = Convert.ToInt32(item["answer_num"]);
            }
            question.created = item["created"].ToString();

            if (jO != null)
            {
                question.difficulty_level = jO["data"][0]["difficulty_level"].ToString().SafeToInt();
                question.parent_id = jO["data"][0]["id"].ToString().SafeToInt();
                question.parent_topic_html = jO["data"][0]["topic_html"].ToString();
                topic_pic = jO["data"][0]["topic_pic"].ToString();
            }
            else
            {
                // A question saved alone has parent id 0 and an empty parent topic, and takes its
                // difficulty from its own item.
                question.parent_id = 0;
                question.difficulty_level = item["difficulty_level"].ToString().SafeToInt();
                question.parent_topic_html = "";
            }


            question.html = item["html"].ToString();
            question.id = Convert.ToInt32(item["id"]);
            question.knowledge_id = item["knowledge_id"].ToString();
            question.knowledge_name = item["knowledge_name"].ToString();
            question.question_type = Convert.ToInt32(item["question_type"]);
            if (!string.IsNullOrEmpty(item["subject"].ToString()))
            {
                question.subject = item["topic"].ToString();
            }
            question.subject = item["subject"].ToString();
            question.topic_html = item["topic_html"].ToString();
            question.topic = item["topic"].ToString();
            if (!string.IsNullOrEmpty(topic_pic))
            {
                // The image goes under the exam folder, in a folder named by the item's id, with
                // the file name taken from the URL. If the download fails the error is logged,
                // topic_pic is left empty and the save still goes ahead.
                string imgPath = SysInfo.CoursesPath + "\\" + examid + "\\" + item["id"] + "\\" + Path.GetFileName(topic_pic);
                try
                {
                    DownloadHelper.SyncDownload(new Uri(topic_pic), imgPath);
                    question.topic_pic = imgPath;
                }
                catch (Exception ee)
                {
                    SysLog.Log(ee);
                    question.topic_pic = "";
                }
            }

            question.examid = examid;
            question.classid = classid;

            ExerciseListDAL exDal = new ExerciseListDAL();
            // Deleting by id, class and exam before adding keeps one row per question for that
            // class and exam, so saving again replaces the old row.
            exDal.Delete(question.id, question.classid, question.examid);
            exDal.Add(question);
        }

        /// <summary>
        /// 根据班级id，delete试题表，删除作业时使用
        /// </summary>
        /// <param name="classid">班级id</param>
        public void Delete(string classid, string examid)
        {
            ExerciseListDAL exDal = new ExerciseListDAL();
            // The ids are parsed with Convert.ToInt32, so a string that is not a number throws
            // FormatException.
            exDal.Delete(Convert.ToInt32(classid), Convert.ToInt32(examid));
        }

        /// <summary>
        /// 更新试题表，根据班级id，题目id，为题目状态
        /// </summary>
        /// <param name="id">题目id</param>
        /// <param name="classid">班级id</param>
        /// <param name="status">题目状态</param>
        public void UpdateExerciseStatusToUsedStatus(int id, int classid, string status, int examid)
        {
            ExerciseListDAL exDal = new ExerciseListDAL();
            exDal.UpdateStatus(id, classid, status, examid);
        }

        /// <summary>
        /// 课堂结束后，清空状态，
        /// </summary>
        /// <param name="classid">班级id</param>
        public void ClearStatus(int classid, int examid)
        {
            ExerciseListDAL exDal = new ExerciseListDAL();
            exDal.ClearStatus(classid, examid);
        }


        public List<ExerciseListModel> GetExer(int examid, int classid)
        {
            // The filter is built from the two integers and selects one class's exercises for one
            // exam.
            string wherestr = string.Format(" examid={0} and classid={1} ", examid, classid);
            return new ExerciseListDAL().GetList(wherestr).ToList();
        }

        public bool GetExerciseExists(int examid, int classid)
        {
            return new ExerciseListDAL().GetExerciseExists(examid, classid);
        }

        /// <summary>
        /// Returns the first row with this id, or null when no row matches. The filter does not
        /// include class or exam.
        /// </summary>
        public ExerciseListModel GetExerciseListModel(int id)
        {
            string wherestr = string.Format(" id={0} ", id);
            var list = new ExerciseListDAL().GetList(wherestr).ToList();
            if (list.Count <= 0)
            {
                return null;
            }
            else
            {
                return list[0];
            }
        }


    }
}
