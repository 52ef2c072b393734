/*
 * Holds one student's answer to one exercise: the exercise ID, an optional student ID, the answer
 * text, two time strings and a nullable upload status. The type is marked Serializable.
 */
using System;

namespace Model
{
    [Serializable]
    public class ExerciseForStudentModel
    {
        private int _exerciseid;

        public int exerciseid
        {
            get { return _exerciseid; }
            set { _exerciseid = value; }
        }
        /// <summary>
        /// studentid and upstatus are nullable ints, while exerciseid is a plain int that starts at
        /// 0.
        /// </summary>
        private int? _studentid;

        public int? studentid
        {
            get { return _studentid; }
            set { _studentid = value; }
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
        private string _answertime;

        public string answertime
        {
            get { return _answertime; }
            set { _answertime = value; }
        }

        private int? _upstatus;

        public int? upstatus
        {
            get { return _upstatus; }
            set { _upstatus = value; }
        }

    }
}
