/*
 * Data for one bar of a subjective question chart: question id, title, score text and two student
 * counts.
 */
namespace Model.Report
{
    public class SubjectiveQuestionStatisticalBar
    {
        public int QuestionId { get; set; }

        public string BarTitle { get; set; }

        public string Score { get; set; }

        public int TotalStudentAmount { get; set; }

        public int SelectedStudentAmount { get; set; }
    }
}
