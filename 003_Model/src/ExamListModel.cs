/*
 * Holds one exam or course entry as listed, with its courseware packages and exercises. Most
 * members are plain properties; data carries ExerciseListModel items, and GetExerciseResults picks
 * one of them by exercise ID. The type is marked Serializable, and the parameterless constructor
 * leaves every reference field null, both lists included.
 */
using System;
using System.Collections.Generic;

namespace Model
{
    [Serializable]
    public class ExamListModel
    {
        public ExamListModel()
        { }


        private string _classid;

        public string classid
        {
            get { return _classid; }
            set { _classid = value; }
        }

        public string teacherid { get; set; }

        private string _title;

        public string title
        {
            get { return _title; }
            set { _title = value; }
        }

        private string _etype;

        public string etype
        {
            get { return _etype; }
            set { _etype = value; }
        }

        /// <summary>
        /// id is nullable, so an entry can exist without an assigned ID.
        /// </summary>
        private int? _id;

        public int? id
        {
            get { return _id; }
            set { _id = value; }
        }

        private string _exercise_ids;

        public string exercise_ids
        {
            get { return _exercise_ids; }
            set { _exercise_ids = value; }
        }

        /// <summary>
        /// coursewares is an IList, so any list implementation can be assigned; it is null until
        /// set.
        /// </summary>
        private IList<CourseWareModel> _coursewares;

        public IList<CourseWareModel> coursewares
        {
            get { return _coursewares; }
            set { _coursewares = value; }
        }

        private int? _exercise_status;

        public int? exercise_status
        {
            get { return _exercise_status; }
            set { _exercise_status = value; }
        }

        private string _up_time;

        public string up_time
        {
            get { return _up_time; }
            set { _up_time = value; }
        }


        public string didClasses { get; set; }
        public string updateTime { get; set; }
        // =================================================================================================
        /// <summary>
        /// 练习开始时间
        /// </summary>
        public string starttime { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public string endtime { get; set; }
        /// <summary>
        /// Offline下载
        /// </summary>
        public Boolean CourseOffline { get; set; }

        /// <summary>
        /// data has no initial value, so it stays null until assigned; GetExerciseResults checks
        /// for that.
        /// </summary>
        public List<ExerciseListModel> data { get; set; }
        // =================================================================================================
        /// <summary>
        /// 得到指定习题的结果
        /// </summary>
        /// <param name="exerciseID"></param>
        /// <returns></returns>
        public ExerciseListModel GetExerciseResults(int exerciseID)
        {
            // Searches data for the first exercise whose nullable id equals exerciseID; an
            // exercise with a null id never matches. Returns null when data is null or no item
            // matches.
            ExerciseListModel result = null;
            if (this.data != null)
            {
                result = this.data.Find(item => item.id == exerciseID);
            }
            return result;
        }
    }
}
