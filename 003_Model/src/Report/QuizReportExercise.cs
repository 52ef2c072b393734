/*
 * Holds one exercise of a quiz report with its answer, title, question type, per-option tallies
 * and a correct rate.
 */
using System.Collections.Generic;

namespace Model.Report
{
    public class QuizReportExercise
    {
        /// <summary>
        /// Starts the option list empty so options can be added at once without a null check.
        /// </summary>
        public QuizReportExercise()
        {
            quizReportExerciseOption = new List<QuizReportExerciseOption>();
        }

        public int? id
        {
            get;
            set;
        }
        public string answer
        {
            get;
            set;
        }
        public int? answer_num
        {
            get;
            set;
        }
        public string Title
        {
            get;
            set;
        }
        public string question_type
        {
            get;
            set;
        }
        public List<QuizReportExerciseOption> quizReportExerciseOption
        {
            get;
            set;
        }

        public double CorrectRate
        {
            get;
            set;
        }
    }
}
