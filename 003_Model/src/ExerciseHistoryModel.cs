/*
 * Holds answer history in two shapes. ExerciseHistoryModel is one stored record with exam,
 * exercise, student and class IDs, the answer, an upload status string, a parent question ID and a
 * created timestamp. answerQuestionHistoryRootobject wraps a list of answerQuestionHistory items,
 * each holding task, teacher, student and question IDs with an answer and its time used.
 */
using System;
using System.Collections.Generic;

namespace Model
{
    [Serializable]
    public class ExerciseHistoryModel
    {
        private int _examid;

        public int examid
        {
            get { return _examid; }
            set { _examid = value; }
        }

        private int? _exerciseid;

        public int? exerciseid
        {
            get { return _exerciseid; }
            set { _exerciseid = value; }
        }

        private int? _studentid;

        public int? studentid
        {
            get { return _studentid; }
            set { _studentid = value; }
        }

        private int? _classid;

        public int? classid
        {
            get { return _classid; }
            set { _classid = value; }
        }

        private string _answer;

        public string answer
        {
            get { return _answer; }
            set { _answer = value; }
        }
        private string _bytime;

        public string bytime
        {
            get { return _bytime; }
            set { _bytime = value; }
        }

        /// <summary>
        /// upstatus is a string here, unlike the nullable int of the same name in
        /// ExerciseForStudentModel.
        /// </summary>
        private string _upstatus;

        public string upstatus
        {
            get { return _upstatus; }
            set { _upstatus = value; }
        }

        /// <summary>
        /// 父题号
        /// </summary>
        private int _parent_id;

        public int parent_id
        {
            get { return _parent_id; }
            set { _parent_id = value; }
        }

        /// <summary>
        /// created is a non-nullable DateTime, so an unset record reads DateTime.MinValue.
        /// </summary>
        public DateTime created { get; set; }
    }
    public class answerQuestionHistoryRootobject
    {
        /// <summary>
        /// Starts data as an empty list so the wrapper has no null list right after construction;
        /// the setter can still replace it with null.
        /// </summary>
        public answerQuestionHistoryRootobject()
        {
            data = new List<answerQuestionHistory>();
        }
        public List<answerQuestionHistory> data { get; set; }
    }
    public class answerQuestionHistory
    {
        public int taskId { get; set; }
        public int teacherId { get; set; }
        public int? studentId { get; set; }
        public int? questionId { get; set; }
        public string answer { get; set; }
        public int useTime { get; set; }
    }
}
