/*
 * Holds one student's id, name and two integer counts for a quiz report, with no checks on the
 * values.
 */
namespace Model.Report
{
    public class QuizReportStudent
    {
        public string Id
        {
            get;
            set;
        }
        public string Name
        {
            get;
            set;
        }
        public int AnswerCount
        {
            get;
            set;
        }
        public int Answer
        {
            get;
            set;
        }
    }
}
