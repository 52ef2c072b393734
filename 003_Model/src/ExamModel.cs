/*
 * Records one exam run: its exam ID, class, a unique guid and start time, plus per-exercise result
 * groups in data. TeachCourse.CreateExam builds these with a fresh GUID and a time string.
 */
using System.Collections.Generic;

namespace Model
{
    /// <summary>
    /// 练习
    /// </summary>
    public class ExamModel
    {
        /// <summary>
        /// 练习ID
        /// </summary>
        public string examid { get; set; }
        /// <summary>
        /// 班级ID
        /// </summary>
        public string class_id { get; set; }
        /// <summary>
        /// 唯一标识ID
        /// </summary>
        public string guid { get; set; }
        /// <summary>
        /// 开始时间
        /// </summary>
        public string starttime { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public string endtime { get; set; }

        /// <summary>
        /// The constructor does not set data, so it is null until a caller assigns a list.
        /// </summary>
        public List<EResultModelCollection> data { get; set; }
        //=================================================================================================
        public ExamModel(string guid, string examid, string classid, string startTime)
        {
            this.guid = guid;
            this.examid = examid;
            this.class_id = classid;
            this.starttime = startTime;
        }
        /// <summary>
        /// 得到指定习题的结果
        /// </summary>
        /// <param name="exerciseID"></param>
        /// <returns></returns>
        public EResultModelCollection GetExerciseResults(string exerciseID)
        {
            // Finds the first EResultModelCollection whose id equals exerciseID by string
            // equality; gives null when data is unset or nothing matches.
            EResultModelCollection result = null;

            if (this.data != null)
            {
                result = this.data.Find(item => item.id == exerciseID);
            }
            return result;
        }
    }
}
