/*
 * Holds one log entry: an int id, the content, time, teacher ID and function as strings, plus
 * upload time and status strings. The type is marked Serializable, and the constructor leaves
 * every field at its default.
 */
using System;

namespace Model
{
    [Serializable]
    public class logModel
    {
        public logModel()
        { }

        /// <summary>
        /// id is a plain int and starts at 0; every other field is a string and starts null.
        /// </summary>
        private int _id;

        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private string _content;

        public string content
        {
            get { return _content; }
            set { _content = value; }
        }
        private string _time;

        public string time
        {
            get { return _time; }
            set { _time = value; }
        }

        private string _teacherid;

        public string teacherID
        {
            get { return _teacherid; }
            set { _teacherid = value; }
        }
        private string _function;

        public string function
        {
            get { return _function; }
            set { _function = value; }
        }

        private string _uptime;

        public string uptime
        {
            get { return _uptime; }
            set { _uptime = value; }
        }

        private string _upstatus;

        public string upstatus
        {
            get { return _upstatus; }
            set { _upstatus = value; }
        }
    }
}
