/*
 * Holds one answer option of a report exercise: its text, whether it is a correct answer, and two
 * integer counts.
 */
namespace Model.Report
{
    public class QuizReportExerciseOption
    {
        public string Option
        {
            get;
            set;
        }
        public bool IsAnswer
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
