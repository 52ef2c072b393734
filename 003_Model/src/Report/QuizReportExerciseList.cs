/*
 * One entry of a quiz report's exercise list, carrying a parent flag and id, a title, one exercise
 * and an exercise list.
 */
using System.Collections.Generic;

namespace Model.Report
{
    public class QuizReportExerciseList
    {
        /// <summary>
        /// ExerciseItem starts as an empty list.
        /// </summary>
        public QuizReportExerciseList()
        {
            ExerciseItem = new List<QuizReportExercise>();
        }
        public bool IsParent { get; set; }
        public string Title { get; set; }
        public int ParentId { get; set; }
        public int? id
        {
            get; set;
        }
        public QuizReportExercise Exercise { get; set; }
        public List<QuizReportExercise> ExerciseItem { get; set; }
    }
}
