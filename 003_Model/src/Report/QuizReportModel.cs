/*
 * Root of a quiz report, pairing the exercise list with the student list; the constructor starts
 * both empty so neither is null.
 */
using System.Collections.Generic;
namespace Model.Report
{
    public class QuizReportModel
    {
        public QuizReportModel()
        {
            Student = new List<QuizReportStudent>();
            ExerciseList = new List<QuizReportExerciseList>();
        }
        public List<QuizReportExerciseList> ExerciseList { get; set; }
        public List<QuizReportStudent> Student { get; set; }
    }
}
