/*
 * Renders the standard answer for question types beyond fill-in-the-blank; it produces no
 * statistics.
 */
using Model;
using Comm;

namespace Business.Question
{
    public class ComplexQuestion : BaseExercise, IQuestion
    {
        public ComplexQuestion(ExerciseListModel model) : base(model)
        { }

        public string getAnswer()
        {
            // Unlike Blank, the label is emitted even when answer_biaozhun is empty.
            return CommHelp.AddFont("标准答案：" + Model.answer_biaozhun);
        }

        public string getResultStatisticsHtml(EResultModelCollection AnswerResults)
        {
            return "";
        }
    }
}
