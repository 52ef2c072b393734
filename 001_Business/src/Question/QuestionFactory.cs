/*
 * Picks the IQuestion renderer for an exercise by comparing its numeric question_type with
 * Enum_QuestionType values. Callers then work only through the interface.
 */
using Model;
using Model.Enum;

namespace Business.Question
{
    public class QuestionFactory
    {
        public static IQuestion GetQuestion(ExerciseListModel currentExercise)
        {
            if (currentExercise.question_type == (int)Enum_QuestionType.单选题)
            {
                return new SingleSelect(currentExercise);
            }
            else if (currentExercise.question_type == (int)Enum_QuestionType.多选题)
            {
                return new MultiSelect(currentExercise);
            }
            else if (currentExercise.question_type == (int)Enum_QuestionType.判断题)
            {
                return new Judgment(currentExercise);
            }
            else if (currentExercise.question_type == (int)Enum_QuestionType.填空题)
            {
                return new Blank(currentExercise);
            }
            else if (currentExercise.question_type > (int)Enum_QuestionType.填空题)
            {
                return new ComplexQuestion(currentExercise);
            }
            else
            {
                // Values below the listed types, or values between them, fall through to here.
                return new NullQuestion();
            }
        }
    }
}
