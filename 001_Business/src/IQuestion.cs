/*
 * Contract for rendering a question's answer and its answer-statistics HTML.
 */
using Model;

namespace Business
{
    public interface IQuestion
    {
        string getAnswer();
        string getResultStatisticsHtml(EResultModelCollection AnswerResults);
    }
}
