/*
 * Shared base for the question renderers. It holds the exercise model and two lookup tables that
 * map option numbers to display values. Derived classes use these tables to count submitted
 * answers per option.
 */
using System.Collections.Generic;
using Model;

namespace Business.Question
{
    public class BaseExercise
    { 

        public ExerciseListModel Model; 
        /// <summary>
        /// Keys 1 to 8 map to the letters A to H. Derived classes index their count arrays with Key
        /// - 1, so key 1 lands in slot 0.
        /// </summary>
        public Dictionary<int, string> ChoiceAnswer = new Dictionary<int, string>();
        /// <summary>
        /// Keys 1 and 2 are the two judgment values. Judgment compares the key text, not the label,
        /// with the submitted answer.
        /// </summary>
        public Dictionary<int, string> CheckAnswer = new Dictionary<int, string>();

        public BaseExercise(ExerciseListModel model)
        {
            Model = model; 
            ChoiceAnswer.Add(1, "A");
            ChoiceAnswer.Add(2, "B");
            ChoiceAnswer.Add(3, "C");
            ChoiceAnswer.Add(4, "D");
            ChoiceAnswer.Add(5, "E");
            ChoiceAnswer.Add(6, "F");
            ChoiceAnswer.Add(7, "G");
            ChoiceAnswer.Add(8, "H"); 

            CheckAnswer.Add(1, "正确");
            CheckAnswer.Add(2, "错误"); 
        }
    }
}
