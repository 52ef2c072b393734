using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Business;
using Comm;
using Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace TeacherTerminal.Tests
{
    /// <summary>
    /// The platform stand-in (stubs/PlatformServer) through the program's own request code. It must
    /// be running on ServerUrl's port: mono stubs/PlatformServer/bin/Debug/PlatformServer.exe 18080
    /// </summary>
    public class PlatformServerTests
    {
        [Fact]
        public void LoginChecksThePassword()
        {
            JObject ok = Login("teacher1", "123456");
            Assert.Equal(0, Convert.ToInt32(ok["stat"]));
            Assert.Equal("7", ok["data"]["id"].ToString());
            Assert.Equal(new[] { 3, 5 }, ok["data"]["classes"].Select(c => Convert.ToInt32(c["class_id"])));

            JObject wrong = Login("teacher1", "654321");
            Assert.NotEqual(0, Convert.ToInt32(wrong["stat"]));
            Assert.Equal("用户名或密码错误", wrong["msg"].ToString());
        }

        [Fact]
        public void CourseListsItsClassesAndDownloadableCoursewares()
        {
            JToken course = Assert.Single(ExamListBus.GetCourseInfoFromServer("90"));
            Assert.Equal("3|一年级1班,5|一年级2班", course["classlist"].ToString());
            Assert.Equal("501,502,503,504,505", course["exerciseIds"].ToString());
            Assert.Equal(3, course["coursewares"].Count());

            string remote = course["coursewares"][0]["remote"].ToString();
            Assert.StartsWith(ConfigHelp.GetValue("ServerUrl") + "files/", remote);
            using (WebClient web = new WebClient())
            {
                Assert.NotEmpty(web.DownloadData(remote));
            }
        }

        [Fact]
        public void UploadedAnswersMarkTheCourseUsedForThatClassOnly()
        {
            // Course 92 / class 6 is not done in the data file and no other test uploads for it.
            ExamModel exam = new ExamModel(Guid.NewGuid().ToString(), "92", "6", CommHelp.GetTime()) { endtime = CommHelp.GetTime() };
            EResultModelCollection question = new EResultModelCollection("521", exam.starttime, "k5", "100以内的加法") { right = "1", correctrate = "100%" };
            question.result = new List<EResultModel> { new EResultModel("3001") { name = "陈一", answer = "D", duration = "5", answertime = exam.starttime } };
            exam.data = new List<EResultModelCollection> { question };
            List<ParameterObj> list = new List<ParameterObj> { new ParameterObj { Key = "json", Value = CommHelp.UrlEncode(JsonConvert.SerializeObject(exam)) } };

            JObject reply = JObject.Parse(new HttpRequestHelp(list).RequestWithBytesPostData(APIUrl.UploadCAnswer));

            Assert.Equal("0", reply["stat"].ToString());
            Assert.True(ExamListBus.isUsed("92", "6"));
            Assert.False(ExamListBus.isUsed("92", "7"));
        }

        private static JObject Login(string user, string password)
        {
            List<ParameterObj> list = new List<ParameterObj>
            {
                new ParameterObj { Key = "userename", Value = user },
                new ParameterObj { Key = "password", Value = password }
            };
            return JObject.Parse(new HttpRequestHelp(list).RequestWithBytesPostData(APIUrl.Clogin));
        }
    }
}
