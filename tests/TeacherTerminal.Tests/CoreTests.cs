/*
 * Runs the local store and logs through the same business and data classes the program uses: a log
 * is written and then marked uploaded, a question reply is parsed, stored, read back and updated,
 * stored answers are changed one at a time, and a task summary is downloaded. Test parallelization
 * is turned off for the whole assembly, so these tests run one after another.
 */
using System;
using System.Linq;
using Business;
using Comm;
using DAL;
using Model;
using Newtonsoft.Json.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TeacherTerminal.Tests
{
    /// <summary>
    /// Local store and logs, through the code the program uses.
    /// </summary>
    public class CoreTests
    {
        [Fact]
        public void ErrorLogIsUnsyncedUntilMarkedUploaded()
        {
            // A fresh Guid makes the message unique, so Single finds only this run's entry even
            // when the store already holds older logs.
            string message = "test log " + Guid.NewGuid();
            SysLog.Log("7", CommHelp.GetTime(), "CoreTests", message);

            logModel stored = SysLog.getUnsyncLogs().Single(l => l.content.EndsWith(message));
            Assert.Equal("7", stored.teacherID);

            // setUploaded takes no argument, so this test expects it to mark every unsynced log,
            // including the one written above.
            SysLog.setUploaded();
            Assert.DoesNotContain(SysLog.getUnsyncLogs(), l => l.content.EndsWith(message));
        }

        [Fact]
        public void QuestionFromServerIsStoredAndReadBack()
        {
            JObject reply = JObject.Parse(@"{""stat"":""0"",""data"":[{""id"":501,""topic"":""<p>1+1=?</p>"",""topic_html"":""<p>1+1=?</p>"",
                ""knowledge_id"":""k1"",""knowledge_name"":""加法"",""topic_pic"":"""",""subject"":""加法"",""answer"":""B"",""html"":"""",
                ""created"":""2026-01-02 03:04:05"",""question_type"":1,""difficulty_level"":2,""answer_num"":4,""fenlei"":""1"",
                ""answer_biaozhun"":"""",""subQuestions"":[],""analysis"":[{""html"":""B"",""htmlAs"":""1+1=2""}]}]}");

            new ExerciseBus().Add(reply, 9090, 99);

            ExerciseListModel question = new ExerciseBus().GetExer(9090, 99).Single();
            Assert.Equal(501, question.id);
            Assert.Equal("B", question.answer);
            Assert.Equal(4, question.answer_num);
            Assert.Equal(2, question.difficulty_level);
            Assert.Equal("1+1=2", question.analysisContent);

            // Writing answer_biaozhun back through the DAL and reading again checks that Update
            // reaches the row that GetExer(9090, 99) returns.
            question.answer_biaozhun = "2";
            new ExerciseListDAL().Update(question);
            Assert.Equal("2", new ExerciseBus().GetExer(9090, 99).Single().answer_biaozhun);
        }

        [Fact]
        public void UpdatingOneStoredAnswerLeavesTheOthersOfTheCourse()
        {
            // Clearing this history first leaves the two rows added below as the only ones, so
            // Single and the exact two-item comparison still hold on repeated runs.
            ExerciseHistoryBus.deleteHistory(99, 9191);
            ExerciseHistoryBus.AddExerciseHistory("9191", "1", "3001", "A", "3", "99", 0, "0");
            ExerciseHistoryBus.AddExerciseHistory("9191", "2", "3002", "B", "4", "99", 0, "0");
            ExerciseHistoryModel first = ExerciseHistoryBus.getStudentAndAnswer("9191", "99").Single(h => h.studentid == 3001);

            first.answer = "C";
            first.upstatus = "0";
            new ExerciseHistoryDAL().Update(first);

            // The sorted "exercise:student:answer" strings show that only student 3001 changed to
            // C and student 3002 kept B.
            Assert.Equal(new[] { "1:3001:C", "2:3002:B" }, ExerciseHistoryBus.getStudentAndAnswer("9191", "99").Select(h => h.exerciseid + ":" + h.studentid + ":" + h.answer).OrderBy(h => h));
        }

        [Fact]
        public void TaskSummaryWithAnswersWithoutPicturesIsStored()
        {
            Assert.True(TaskSummaryBus.DownloadTaskSummary(1, Model.Enum.Enum_TaskType.预习));

            Assert.Equal("B", TaskAnswerDetailBus.GetTaskAnswerDetailList(1, 501).Single(a => a.studentId == 1001).answer);
        }
    }
}
