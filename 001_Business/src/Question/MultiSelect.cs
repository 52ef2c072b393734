/*
 * Renders a multiple-choice question's correct answer. It tallies submitted answers into HTML
 * showing the number answered, the number correct and the correct rate. The per-option count array
 * is sized from the model's answer_num.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Model;
using Comm;
namespace Business.Question
{
    public class MultiSelect : BaseExercise, IQuestion
    {
        public MultiSelect(ExerciseListModel model) : base(model)
        { }

        public string getAnswer()
        {
            return CommHelp.AddFont("正确答案：" + Model.answer);
        }

        public string getResultStatisticsHtml(EResultModelCollection AnswerResults)
        {
            // If the result list is null, this builder stays empty and the method returns an empty
            // string.
            StringBuilder sb = new StringBuilder();

            //初始化记录选择选项是选择的人数
            int[] num = new int[Convert.ToInt16(Model.answer_num)];
            for (int i = 0; i < num.Length; i++)
            {
                num[i] = 0;
            }
            int stuCount = 0;       //统计的学生数
            int rightCount = 0;     //正确人数
            string answer = string.Empty;      //学生的回答

            // Both the totals and the summary lines are inside this check, so a null list gives no
            // summary at all.
            if (AnswerResults.result != null)
            {
                //遍历所有结果
                foreach (EResultModel answerResult in AnswerResults.result)
                {
                    stuCount++;
                    answer = answerResult.answer;
                    // Only an exact string match counts as correct, so "BA" is wrong when the
                    // stored answer is "AB".
                    if (answer == Model.answer)
                    {
                        rightCount++;
                    }
                    //统计选项人数
                    foreach (KeyValuePair<int, string> dictionaryTemp in this.ChoiceAnswer)
                    {
                        // This is a substring test, so one answer can add to several options: "AC"
                        // increments slot 0 and slot 2.
                        if (answer.Contains(dictionaryTemp.Value))
                        {
                            num[dictionaryTemp.Key - 1]++;
                        }
                    }
                }
                // stuCount counts every result, including empty or wrong answers.
                sb.Append(CommHelp.AddFontNoBr("总共答题：" + stuCount.ToString() + "人"));
                sb.Append(CommHelp.AddFont("正确选择：" + rightCount.ToString() + "人"));
                // With no answers yet the rate shows as 0%.
                sb.Append(CommHelp.AddFontNoBr("正确率：" + (stuCount == 0 ? 0 : Math.Round(Convert.ToDecimal(rightCount) / Convert.ToDecimal(stuCount), 2) * 100) + "%"));
            }
            return sb.ToString();
        }
    }
}
