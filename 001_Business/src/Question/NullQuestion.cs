/*
 * Fallback renderer for unrecognized question types; both of its methods return empty strings.
 */
using Model;
using Comm;

namespace Business.Question
{
    public class NullQuestion : IQuestion
    {
        public string getAnswer()
        {
            return "";
        }

        public string getResultStatisticsHtml(EResultModelCollection AnswerResults)
        {
            return "";
        }
    }
}
