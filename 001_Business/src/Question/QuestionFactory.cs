using Model;

namespace Business.Question
{
    public class QuestionFactory
    {
        /// <summary>
        /// Types 1–4 map to fixed renderers, every type above 4 is compound, and 0 or negative gets
        /// the empty renderer.
        /// </summary>
        public static IQuestion GetQuestion(ExerciseListModel currentExercise)
        {
            if (currentExercise.question_type == 1)
            {
                return new SingleSelect(currentExercise);
            }
            else if (currentExercise.question_type == 2)
            {
                return new MultiSelect(currentExercise);
            }
            else if (currentExercise.question_type == 3)
            {
                return new Judgment(currentExercise);
            }
            else if (currentExercise.question_type == 4)
            {
                return new Blank(currentExercise);
            }
            else if (currentExercise.question_type > 4)
            {
                return new ComplexQuestion(currentExercise);
            }
            else
            {
                return new NullQuestion();
            }
        }
    }
}
