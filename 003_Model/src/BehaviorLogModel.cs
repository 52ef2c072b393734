/*
 * Carries one behaviour log entry: a type code, task, business and question IDs as ints, and a
 * result string; nothing here checks or links the values.
 */
namespace Model
{
    public class BehaviorLogModel
    { 
      private int _type;
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private int _taskId;
        public int taskId
        {
            get { return _taskId; }
            set { _taskId = value; }
        }
        private int _businessId;
        public int businessId
        {
            get { return _businessId; }
            set { _businessId = value; }
        }
        /// <summary>
        /// result is the only reference field, so it alone starts null; the ints start at 0.
        /// </summary>
        private string _result;
        public string result
        {
            get { return _result; }
            set { _result = value; }
        }
        private int _questionId;
        public int questionId
        {
            get { return _questionId; }
            set { _questionId = value; }
        }
    }
}
