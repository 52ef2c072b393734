// Stand-in for the school's teaching platform server, written from what the teacher terminal sends
// and reads (APIUrl, HttpRequestHelp and their callers). The answers are worked out from
// platform-data.json beside the program and from what the terminal has uploaded since start.
// Usage: mono PlatformServer.exe <port> [--manifest-version X]   (listens on http://127.0.0.1:<port>/ only)
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PlatformServer
{
    class Program
    {
        static JObject db;                                         // platform-data.json；绑定会被 commit2Server 改写
        static readonly List<JObject> uploads = new List<JObject>(); // UploadCAnswer 收到的答题结果（只在内存）
        static readonly List<string> logs = new List<string>();      // ErrorLog / BehaviorLog 收到的日志
        static string filesDir;

        static int Main(string[] args)
        {
            int port;
            if (args.Length < 1 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("用法: mono PlatformServer.exe <port> [--manifest-version X]");
                return 2;
            }
            string baseDir = AppDomain.CurrentDomain.BaseDirectory;
            db = JObject.Parse(File.ReadAllText(Path.Combine(baseDir, "platform-data.json"), Encoding.UTF8));
            int flag = Array.IndexOf(args, "--manifest-version");
            if (flag > 0 && flag + 1 < args.Length)
            {
                db["manifest"]["version"] = args[flag + 1];
            }
            filesDir = Path.Combine(baseDir, "files");
            MakeMissingFiles();

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("教学平台替身 http://127.0.0.1:" + port + "/  manifest " + db["manifest"]["version"]);
            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                try
                {
                    Handle(ctx);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("  ! " + ex.GetType().Name + ": " + ex.Message);
                    try { Send(ctx, 500, "text/plain", ex.Message); } catch (Exception) { }
                }
            }
        }

        static void Handle(HttpListenerContext ctx)
        {
            HttpListenerRequest req = ctx.Request;
            string path = Uri.UnescapeDataString(req.Url.AbsolutePath);
            Dictionary<string, string> form = ReadForm(req);
            Console.WriteLine(req.HttpMethod + " " + path + string.Concat(form.Select(p => " " + p.Key + "=" + Short(p.Value))));
            string files = "http://" + req.Url.Authority + "/files/";

            if (path.StartsWith("/api/") && req.HttpMethod == "POST")
            {
                JObject reply = Api(path.Substring(5), form, files);
                Send(ctx, reply == null ? 404 : 200, "application/json; charset=utf-8",
                    (reply ?? Fail("没有这个接口")).ToString(Formatting.None));
            }
            else if (path == "/update/manifest.xml")
            {
                Send(ctx, 200, "text/xml; charset=utf-8", "<?xml version=\"1.0\" encoding=\"utf-8\"?><Manifest><Version>"
                    + System.Security.SecurityElement.Escape(db["manifest"]["version"].ToString()) + "</Version><Application><Location>"
                    + db["manifest"]["compulsory"] + "</Location></Application></Manifest>");
            }
            else if (path.StartsWith("/files/") && File.Exists(Path.Combine(filesDir, Path.GetFileName(path))))
            {
                Send(ctx, 200, ContentType(path), File.ReadAllBytes(Path.Combine(filesDir, Path.GetFileName(path))));
            }
            else if (path == "/")
            {
                Send(ctx, 200, "text/plain; charset=utf-8", "教学平台替身");
            }
            else
            {
                Send(ctx, 404, "text/plain; charset=utf-8", "not found");
            }
        }

        static JObject Api(string name, Dictionary<string, string> f, string files)
        {
            switch (name)
            {
                case "Clogin":
                    {
                        JObject t = Find("teachers", "user", Get(f, "userename"));
                        if (t == null || Get(f, "password") != t["password"].ToString())
                        {
                            return new JObject { { "stat", 1 }, { "msg", "用户名或密码错误" } };
                        }
                        return new JObject { { "stat", 0 }, { "msg", "" }, { "data", new JObject {
                            { "id", t["id"] }, { "name", t["name"] },
                            { "classes", new JArray(t["classes"].Select(c => new JObject { { "class_id", (int)c }, { "class_name", Find("classes", "id", c.ToString())["name"] } })) } } } };
                    }
                case "ErrorLog":
                case "BehaviorLog":
                    {
                        JObject log = ParseJson(Get(f, "json"));
                        if (log == null)
                        {
                            return Fail("json 不是有效的 JSON");
                        }
                        logs.Add(name + " " + log.ToString(Formatting.None));
                        return Ok();
                    }
                case "syncTeacherClassesAndStudents":
                    {
                        JObject t = Find("teachers", "id", Get(f, "teacherId"));
                        if (t == null)
                        {
                            return Fail("教师不存在", new JArray());
                        }
                        return Ok(new JArray(t["classes"].Select(id => Find("classes", "id", id.ToString())).Select(c => new JObject {
                            { "class_id", c["id"] }, { "class_name", c["name"] },
                            { "students", new JArray(c["students"].Select(s => new JObject {
                                { "student_id", s["id"] }, { "student_name", s["name"] },
                                { "hid", Str(s["hid"]) }, { "bindtime", Str(s["bindtime"]) }, { "bindpeople", Str(s["bindpeople"]) } })) } })));
                    }
                case "commit2Server":
                    return Commit(ParseJson(Get(f, "json")));
                case "UpdateExamList":
                    {
                        JObject t = Find("teachers", "id", Get(f, "teacherId"));
                        if (t == null)
                        {
                            return Fail("教师不存在", new JArray());
                        }
                        List<string> mine = t["classes"].Select(c => c.ToString()).ToList();
                        return Ok(new JArray(db["courses"].Where(c => c["classes"].Any(x => mine.Contains(x.ToString()))).Select(c => CourseItem((JObject)c, files))));
                    }
                case "getCourse":
                    {
                        JObject c = Find("courses", "id", Get(f, "examId"));
                        return c == null ? Fail("课程不存在", new JArray()) : Ok(new JArray(CourseItem(c, files)));
                    }
                case "hasDidCourse":
                    {
                        JObject c = Find("courses", "id", Get(f, "taskId"));
                        if (c == null)
                        {
                            return Fail("课程不存在");
                        }
                        return new JObject { { "stat", "0" }, { "msg", DidClasses(c).Contains(Get(f, "classId")) ? "exists" : "notexists" } };
                    }
                case "ListQuestions":
                    {
                        string[] ids = Get(f, "exerciseId").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()).ToArray();
                        string[] unknown = ids.Where(id => Find("questions", "id", id) == null).ToArray();
                        if (ids.Length == 0 || unknown.Length > 0)
                        {
                            return new JObject { { "stat", "1" }, { "msg", "题目不存在：" + string.Join(",", unknown) }, { "data", new JArray() } };
                        }
                        return new JObject { { "stat", "0" }, { "msg", "" }, { "data", new JArray(ids.Select(id => QuestionItem(Find("questions", "id", id), id, files))) } };
                    }
                case "UploadCAnswer":
                    return Upload(ParseJson(Get(f, "json")));
                case "taskList":
                    {
                        JObject p = ParseJson(Get(f, "json")) ?? new JObject();
                        JObject t = Find("teachers", "id", Str(p["teacherId"]));
                        string classId = Str(p["classId"]);
                        if (t == null || !t["classes"].Any(c => c.ToString() == classId))
                        {
                            return Fail("教师或班级不存在", new JObject { { "taskList", new JArray() } });
                        }
                        int total = Find("classes", "id", classId)["students"].Count();
                        return Ok(new JObject { { "taskList", new JArray(db["tasks"]
                            .Where(k => k["classId"].ToString() == classId && (Str(p["taskType"]) == "" || k["taskType"].ToString() == Str(p["taskType"])))
                            .Select(k => new JObject {
                                { "taskId", k["taskId"] }, { "taskType", k["taskType"].ToString() }, { "title", k["title"] },
                                { "startTime", k["startTime"] }, { "endTime", k["endTime"] }, { "total", total.ToString() },
                                { "finished", TaskAnswers((JObject)k).Select(a => a["studentId"].ToString()).Distinct().Count().ToString() } })) } });
                    }
                case "questionListForTask":
                    {
                        JObject k = FindTask(ParseJson(Get(f, "json")));
                        return k == null ? Fail("任务不存在") : Ok(new JObject { { "questionList", k["questionList"].ToString() } });
                    }
                case "answerForTask":
                    return AnswerForTask(FindTask(ParseJson(Get(f, "json"))));
            }
            return null;
        }

        /// <summary>
        /// 课程：classid 为第一个班级，classlist 为“id|名称”的逗号表，课件地址用请求的主机
        /// </summary>
        static JObject CourseItem(JObject c, string files)
        {
            return new JObject {
                { "id", c["id"] }, { "title", c["title"] },
                { "classlist", string.Join(",", c["classes"].Select(id => id + "|" + Find("classes", "id", id.ToString())["name"])) },
                { "classid", c["classes"][0].ToString() }, { "examType", c["examType"].ToString() }, { "exerciseIds", c["exerciseIds"] },
                { "coursewares", new JArray(c["coursewares"].Select(w => new JObject {
                    { "id", w["id"].ToString() }, { "task_id", c["id"].ToString() }, { "title", w["title"] }, { "path", w["file"] },
                    { "remote", files + Uri.EscapeDataString(w["file"].ToString()) }, { "stat", "0" },
                    { "created", w["created"] }, { "updated", w["updated"] } })) },
                { "didClasses", string.Join(",", DidClasses(c)) },
                { "updated", c["updated"] } };
        }

        /// <summary>
        /// 已上过课的班级：数据文件里记的，加上已上传过该课程答题结果的
        /// </summary>
        static List<string> DidClasses(JObject c)
        {
            return c["classes"].Select(x => x.ToString()).Where(id => (c["didClasses"] ?? new JArray()).Any(d => d.ToString() == id)
                || uploads.Any(u => Str(u["examid"]) == c["id"].ToString() && Str(u["class_id"]) == id)).ToList();
        }

        static readonly string[] questionFields = { "id", "topic", "topic_html", "knowledge_id", "knowledge_name", "course_id", "topic_pic", "subject",
            "answer", "html", "created", "question_type", "difficulty_level", "answer_num", "yongtu", "fenlei", "mulu2", "catalog_id",
            "answer_biaozhun", "subQuestions", "analysis" };

        /// <summary>
        /// 题目：数据文件没写的字段补默认值，{files} 换成本服务器的文件地址
        /// </summary>
        static JObject QuestionItem(JToken q, string rootId, string files)
        {
            JObject item = new JObject();
            foreach (string name in questionFields)
            {
                JToken value = q[name];
                if (value == null)
                {
                    switch (name)
                    {
                        case "topic_html": value = q["topic"]; break;
                        case "subject": value = q["knowledge_name"]; break;
                        case "fenlei": value = "1"; break;
                        case "created": value = db["created"]; break;
                        case "course_id": value = Str(db["courses"].Where(c => c["exerciseIds"].ToString().Split(',').Contains(rootId)).Select(c => c["id"]).FirstOrDefault()); break;
                        case "subQuestions": value = new JArray(); break;
                        default: value = ""; break;
                    }
                }
                else if (name == "subQuestions")
                {
                    value = new JArray(value.Select(s => QuestionItem(s, rootId, files)));
                }
                item[name] = value.DeepClone();
            }
            return JObject.Parse(item.ToString(Formatting.None).Replace("{files}", files));
        }

        static JObject Upload(JObject exam)
        {
            if (exam == null)
            {
                return Fail("答题结果不是有效的 JSON");
            }
            if (Str(exam["examid"]) == "" || Str(exam["class_id"]) == "")
            {
                return Fail("缺少 examid 或 class_id");
            }
            JObject c = Find("courses", "id", Str(exam["examid"]));
            if (c == null || !c["classes"].Any(x => x.ToString() == Str(exam["class_id"])))
            {
                return Fail("课程不存在或不属于该班级");
            }
            if (exam["data"] != null && exam["data"].Type != JTokenType.Array && exam["data"].Type != JTokenType.Null)
            {
                return Fail("data 应为数组");
            }
            // 同一 guid 重传时替换前一次
            uploads.RemoveAll(u => Str(u["guid"]) != "" && Str(u["guid"]) == Str(exam["guid"]));
            uploads.Add(exam);
            return Ok();
        }

        /// <summary>
        /// 用提交的名单替换班级的答题器绑定；名单外的学生解除绑定
        /// </summary>
        static JObject Commit(JObject p)
        {
            if (p == null || !(p["students"] is JArray))
            {
                return Fail("json 不是有效的绑定数据");
            }
            JObject t = Find("teachers", "id", Str(p["teacherId"]));
            JObject cls = Find("classes", "id", Str(p["classId"]));
            if (t == null || cls == null || !t["classes"].Any(c => c.ToString() == Str(p["classId"])))
            {
                return Fail("教师或班级不存在");
            }
            Dictionary<string, JToken> posted = new Dictionary<string, JToken>();
            foreach (JToken s in p["students"])
            {
                if (!cls["students"].Any(x => x["id"].ToString() == Str(s["studentId"])))
                {
                    return Fail("学生不在该班级：" + Str(s["studentId"]));
                }
                posted[Str(s["studentId"])] = s;
            }
            string twice = posted.Values.Select(s => Str(s["hid"])).Where(h => h != "").GroupBy(h => h).Where(g => g.Count() > 1).Select(g => g.Key).FirstOrDefault();
            if (twice != null)
            {
                return Fail("答题器 " + twice + " 绑定了多个学生");
            }
            foreach (JObject s in cls["students"])
            {
                JToken b;
                posted.TryGetValue(s["id"].ToString(), out b);
                s["hid"] = b == null ? "" : Str(b["hid"]);
                s["bindtime"] = b == null ? "" : Str(b["bindtime"]);
                s["bindpeople"] = b == null ? "" : Str(b["bindpeople"]);
            }
            return Ok();
        }

        static JObject FindTask(JObject p)
        {
            if (p == null)
            {
                return null;
            }
            return (JObject)db["tasks"].FirstOrDefault(k => k["taskId"].ToString() == Str(p["taskId"])
                && (Str(p["taskType"]) == "" || k["taskType"].ToString() == Str(p["taskType"])));
        }

        /// <summary>
        /// 任务的作答：数据文件里的，加上该班学生上传过的任务题目（含小题）的答案；同一学生同一题取最后一次
        /// </summary>
        static List<JObject> TaskAnswers(JObject task)
        {
            List<string> qids = new List<string>();
            foreach (string id in task["questionList"].ToString().Split(','))
            {
                JObject q = Find("questions", "id", id.Trim());
                qids.Add(id.Trim());
                if (q != null && q["subQuestions"] != null)
                {
                    qids.AddRange(q["subQuestions"].Select(s => s["id"].ToString()));
                }
            }
            List<string> students = Find("classes", "id", task["classId"].ToString())["students"].Select(s => s["id"].ToString()).ToList();
            Dictionary<string, JObject> answers = new Dictionary<string, JObject>();
            foreach (JToken a in task["answers"] ?? new JArray())
            {
                answers[a["studentId"] + "|" + a["qid"]] = (JObject)a;
            }
            foreach (JObject u in uploads.Where(u => Str(u["class_id"]) == task["classId"].ToString()))
            {
                foreach (JToken d in u["data"] ?? new JArray())
                {
                    foreach (JToken r in d["result"] ?? new JArray())
                    {
                        answers[Str(r["id"]) + "|" + Str(d["id"])] = new JObject { { "studentId", Str(r["id"]) }, { "qid", Str(d["id"]) }, { "answer", Str(r["answer"]) } };
                    }
                }
            }
            return answers.Values.Where(a => qids.Contains(a["qid"].ToString()) && students.Contains(a["studentId"].ToString())).ToList();
        }

        static JObject AnswerForTask(JObject task)
        {
            if (task == null)
            {
                return Fail("任务不存在");
            }
            JToken students = Find("classes", "id", task["classId"].ToString())["students"];
            List<JObject> answers = TaskAnswers(task);
            List<string> done = students.Select(s => s["id"].ToString()).Where(id => answers.Any(a => a["studentId"].ToString() == id)).ToList();
            return new JObject { { "stat", "0" }, { "msg", "" }, { "data", new JObject {
                { "overview", new JObject {
                    { "finished", done.Count }, { "total", students.Count() },
                    { "finishedList", new JArray(done) },
                    { "unfinishedList", new JArray(students.Select(s => s["id"].ToString()).Where(id => !done.Contains(id))) },
                    { "studentList", new JArray(students.Select(s => new JObject { { "studentId", (int)s["id"] }, { "studentName", s["name"] } })) } } },
                { "answerDetails", new JArray(answers.OrderBy(a => a["studentId"].ToString()).ThenBy(a => (int)a["qid"]).Select(a => new JObject {
                    { "studentId", (int)a["studentId"] }, { "name", students.First(s => s["id"].ToString() == a["studentId"].ToString())["name"] },
                    { "reviewMsg", "" }, { "reviewScore", "" }, { "answer", a["answer"] }, { "isCorrect", IsCorrect(a) },
                    { "qid", (int)a["qid"] }, { "answerPicUrl", new JArray() } })) } } } };
        }

        /// <summary>
        /// "1" 对、"0" 错；填空题比 answer_biaozhun，没有标准答案的题为 ""
        /// </summary>
        static string IsCorrect(JObject a)
        {
            JToken q = db["questions"].Concat(db["questions"].SelectMany(x => x["subQuestions"] ?? new JArray()))
                .FirstOrDefault(x => x["id"].ToString() == a["qid"].ToString());
            string right = q == null ? "" : Str(q[(int)q["question_type"] == 4 ? "answer_biaozhun" : "answer"]);
            return right == "" ? "" : (a["answer"].ToString() == right ? "1" : "0");
        }

        /// <summary>
        /// 数据里提到的课件和题目图片/音频若不在 files 目录，就生成一个很小的
        /// </summary>
        static void MakeMissingFiles()
        {
            Directory.CreateDirectory(filesDir);
            Dictionary<string, string> names = new Dictionary<string, string>();
            foreach (JToken w in db["courses"].SelectMany(c => c["coursewares"]))
            {
                names[w["file"].ToString()] = w["title"].ToString();
            }
            foreach (Match m in Regex.Matches(db["questions"].ToString(Formatting.None), @"\{files\}([^""'\s<>\\]+)"))
            {
                names[m.Groups[1].Value] = m.Groups[1].Value;
            }
            foreach (KeyValuePair<string, string> n in names)
            {
                string file = Path.Combine(filesDir, n.Key);
                if (File.Exists(file))
                {
                    continue;
                }
                switch (Path.GetExtension(file).ToLower())
                {
                    case ".png":
                        using (Bitmap bmp = new Bitmap(160, 60))
                        using (Graphics g = Graphics.FromImage(bmp))
                        {
                            g.Clear(Color.White);
                            g.DrawRectangle(Pens.SteelBlue, 0, 0, 159, 59);
                            g.FillEllipse(Brushes.Orange, 10, 15, 30, 30);
                            try
                            {
                                using (Font font = new Font(FontFamily.GenericSansSerif, 12))
                                {
                                    g.DrawString(Path.GetFileNameWithoutExtension(file), font, Brushes.Black, 50, 20);
                                }
                            }
                            catch (Exception) { } // 没有字体时只画图形
                            bmp.Save(file, ImageFormat.Png);
                        }
                        break;
                    case ".mp3": // 一帧静音的 MPEG-1 Layer III，128kbps 44.1kHz
                        byte[] frame = new byte[417];
                        new byte[] { 0xFF, 0xFB, 0x90, 0x64 }.CopyTo(frame, 0);
                        File.WriteAllBytes(file, frame);
                        break;
                    case ".ppt": // OLE 复合文档的文件头
                        File.WriteAllBytes(file, new byte[] { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1 });
                        break;
                    default:
                        File.WriteAllText(file, n.Value + "\r\n", Encoding.UTF8);
                        break;
                }
            }
        }

        static JObject Find(string table, string key, string value)
        {
            return (JObject)db[table].FirstOrDefault(x => x[key].ToString() == (value ?? "").Trim());
        }

        static JObject Ok(JToken data = null)
        {
            JObject reply = new JObject { { "stat", "0" }, { "msg", "" } };
            if (data != null)
            {
                reply["data"] = data;
            }
            return reply;
        }

        static JObject Fail(string msg, JToken data = null)
        {
            JObject reply = new JObject { { "stat", "1" }, { "msg", msg } };
            if (data != null)
            {
                reply["data"] = data;
            }
            return reply;
        }

        static JObject ParseJson(string text)
        {
            try
            {
                return JObject.Parse(text);
            }
            catch (Exception)
            {
                return null;
            }
        }

        static string Str(JToken token)
        {
            return token == null || token.Type == JTokenType.Null ? "" : token.ToString();
        }

        static string Get(Dictionary<string, string> form, string key)
        {
            string value;
            return form.TryGetValue(key, out value) ? value : "";
        }

        /// <summary>
        /// 正文是 key=value&amp;...：按 &amp; 和第一个 = 切开，值用 Uri.UnescapeDataString 解码（'+' 保持原样）
        /// </summary>
        static Dictionary<string, string> ReadForm(HttpListenerRequest req)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            string body;
            using (StreamReader reader = new StreamReader(req.InputStream, Encoding.UTF8))
            {
                body = reader.ReadToEnd();
            }
            foreach (string pair in body.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = pair.IndexOf('=');
                form[eq < 0 ? pair : pair.Substring(0, eq)] = eq < 0 ? "" : Uri.UnescapeDataString(pair.Substring(eq + 1));
            }
            return form;
        }

        static string Short(string value)
        {
            value = value.Replace("\r", " ").Replace("\n", " ");
            return value.Length > 100 ? value.Substring(0, 100) + "…" : value;
        }

        static string ContentType(string path)
        {
            switch (Path.GetExtension(path).ToLower())
            {
                case ".png": return "image/png";
                case ".mp3": return "audio/mpeg";
                case ".ppt": return "application/vnd.ms-powerpoint";
                case ".txt": return "text/plain; charset=utf-8";
                default: return "application/octet-stream";
            }
        }

        static void Send(HttpListenerContext ctx, int status, string contentType, string text)
        {
            Send(ctx, status, contentType, Encoding.UTF8.GetBytes(text));
        }

        static void Send(HttpListenerContext ctx, int status, string contentType, byte[] body)
        {
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = contentType;
            ctx.Response.ContentLength64 = body.Length;
            ctx.Response.OutputStream.Write(body, 0, body.Length);
            ctx.Response.Close();
        }
    }
}
