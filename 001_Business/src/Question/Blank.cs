/*
 * Renders the standard answer of a fill-in-the-blank question; it produces no statistics.
 */
using System;
using Model;
using Comm;

namespace Business.Question
{
    public class Blank : BaseExercise, IQuestion
    {
        public Blank(ExerciseListModel model) : base(model)
        { }

        public string getAnswer()
        {
            if (!string.IsNullOrEmpty(Model.answer_biaozhun))
            {
                // Several blanks are stored separated by "###", so "a###b" displays as "a,b". A
                // null or empty standard answer gives an empty string.
                return CommHelp.AddFont("正确答案：" + Model.answer_biaozhun.Replace("###", ","));
            }
            return "";
        }

        public string getResultStatisticsHtml(EResultModelCollection AnswerResults)
        {
            return "";
        }
    }
}
