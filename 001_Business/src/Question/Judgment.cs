/*
 * Renders a true/false question. getAnswer shows a check or a cross based on the stored answer.
 * getResultStatisticsHtml walks the submitted results and builds HTML with the number answered,
 * the number correct and the correct rate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Model;
using Comm;

namespace Business.Question
{
    public class Judgment : BaseExercise, IQuestion
    {
        public Judgment(ExerciseListModel model) : base(model)
        { }

        public string getAnswer()
        {
            // Only the string "1" shows the check mark. Any other value, null included, shows the
            // cross.
            if (Model.answer == "1")
            {
                return CommHelp.AddFont("正确答案：<span style='color:green;font-size:28px;bold:3'>√</span>");
            }
            else
            {
                return CommHelp.AddFont("正确答案：<span style='color:red;font-size:28px;bold:3'>×</span>");
            }
        }

        public string getResultStatisticsHtml(EResultModelCollection AnswerResults)
        {
            // A null result list gives an empty string rather than a summary of zeros.
            if (AnswerResults.result == null)
            {
                return "";
            }

            // Sets the option count on the shared model to the two judgment values before the
            // count array is sized from it.
            Model.answer_num = 2;
            StringBuilder sb = new StringBuilder();

            //初始化记录选择选项是选择的人数
            int[] num = new int[Convert.ToInt16(Model.answer_num)];
            for (int i = 0; i < num.Length; i++)
            {
                num[i] = 0;
            }
            int stuCount = 0;         //统计的学生数    
            int rightCount = 0;       //正确人数
            string answer = string.Empty;      //学生的回答
            //遍历所有结果
            foreach (EResultModel answerResult in AnswerResults.result)
            {
                stuCount++;
                answer = answerResult.answer;
                // Correctness is an exact string match with Model.answer.
                if (answer == Model.answer)
                {
                    rightCount++;
                }
                //统计选项人数
                foreach (KeyValuePair<int, string> dictionaryTemp in this.CheckAnswer)
                {
                    // Matching is on the key text: answer "1" adds to slot 0, "2" adds to slot 1,
                    // and any other answer adds to no slot.
                    if (answer == dictionaryTemp.Key.ToString())
                    {
                        num[dictionaryTemp.Key - 1]++;
                    }
                }
            }
            // The total line uses AddFontNoBr and the correct-count line uses AddFont, so the
            // three lines alternate between the two helpers.
            sb.Append(CommHelp.AddFontNoBr("总共答题：" + stuCount.ToString() + "人"));
            sb.Append(CommHelp.AddFont("正确选择：" + rightCount.ToString() + "人"));
            // Rounded to two places before scaling, e.g. 2 of 3 gives 0.67 × 100 = 67.00%. An
            // empty result list shows 0%.
            sb.Append(CommHelp.AddFontNoBr("正确率：" + (stuCount == 0 ? 0 : Math.Round(Convert.ToDecimal(rightCount) / Convert.ToDecimal(stuCount), 2) * 100) + "%"));
            return sb.ToString();
        }
    }
}
