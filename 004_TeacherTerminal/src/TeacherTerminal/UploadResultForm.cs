/*
 * A small topmost popup that uploads this user's unuploaded exercise history, one request per
 * exam/class pair, and shows totals. On Shown, if online, records are reduced to distinct (examid,
 * classid) pairs, each pair becomes an ExamModel, and each model is posted and counted. The
 * designer-enabled close timer is stopped on Shown and restarted only after the loop; its tick
 * invokes UploadCloseAction and closes the form. Paint places the form at the bottom-right of the
 * primary working area and slides it up; closing slides it down.
 */
using Business;
using Comm;
using DAL;
using Model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Runtime.InteropServices;

namespace TeacherTerminal
{
    public class UploadResultForm : Form
    {
        public UploadResultForm()
        {
            InitializeComponent();
        }

        private int count = 0;
        private int ok_mark = 0;
        private int no_mark = 0;

        /// <summary>
        /// If offline, the timer stays stopped and nothing here closes the form.
        /// </summary>
        private void UploadResultForm_Shown(object sender, EventArgs e)
        {
            formClose_timer.Stop();
            if (HttpRequestHelp.isOnline())
            {
                UploadExerciseHistoryAll();
            }
        }

        private void UploadResultForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            AnimateWindow(this.Handle, 1000, AW_SLIDE | AW_VER_POSITIVE | AW_HIDE);
        }

        /// <summary>
        /// Called by the close timer just before Close; if null, nothing is called.
        /// </summary>
        public Action UploadCloseAction = null;

        private void UploadExerciseHistoryAll()
        {
            try
            {
                List<ExerciseHistoryModel> unUploadedList = ExerciseHistoryBus.GetUnUploadResultList(SysInfo.ID);
                List<ExamModel> uploadExamList = new List<ExamModel>();
                foreach (KeyValueModel keyValue in getDistinctByExam(unUploadedList))
                {
                    ExamModel examModel = ClassExamBus.CreateUploadExamModel(keyValue.Key, keyValue.Value);
                    // Pairs with no model are dropped and excluded from the total.
                    if (examModel != null)
                    {
                        uploadExamList.Add(examModel);
                    }
                }

                // Must run before uploading so the progress bar's Maximum equals the number of
                // Value increments. With zero exams, the labels show 0 and the timer still starts.
                InitializeForm(uploadExamList.Count);
                UploadExamHistoryList(uploadExamList);

            }
            catch (Exception ex)
            {
                // An exception, including one from parsing a response, ends the run early: the
                // counts are not shown and the close timer is not restarted.
                SysLog.Log(SysInfo.ID, CommHelp.GetTime(), "UpLoadJsonLog后台自动上传上课记录", ex);
            }
        }
        private void UploadExamHistoryList(List<ExamModel> uploadExamList)
        {
            foreach (ExamModel examModel in uploadExamList)
            {
                List<ParameterObj> parameterMsg = new List<ParameterObj>{
                        new ParameterObj{Key="json",Value=CommHelp.UrlEncode(JsonConvert.SerializeObject(examModel))},
                    };
                string strResponse = new HttpRequestHelp(parameterMsg).RequestWithBytesPostData(APIUrl.UploadCAnswer);
                // A success needs stat "0" and a true result from updateAllExerciseHistory. If
                // stat is "0" but that update fails, neither counter changes. For example, with 3
                // exams and one such case, the labels read total 3, ok 1, failed 1.
                if (JObject.Parse(strResponse)["stat"].ToString() == "0")
                {
                    if (ClassExamBus.updateAllExerciseHistory(examModel.examid, examModel.class_id))
                    {
                        ExerciseHistoryBus.UpdateExerciseHistorysUploaded(examModel.examid, examModel.class_id);
                        ExamListBus.UpdateDidClass(examModel.examid, examModel.class_id);
                        ok_mark++;
                    }
                }
                else
                {
                    no_mark++;
                }

                // Advances once per exam whatever the outcome.
                pb_show.Value += 1;
            }

            lb_no.Text = no_mark.ToString();
            lb_ok.Text = ok_mark.ToString();

            formClose_timer.Start();
        }

        private void InitializeForm(int uploadCount)
        {
            count = uploadCount;
            lb_count.Text = uploadCount.ToString();
            pb_show.Minimum = 0;
            pb_show.Maximum = uploadCount;
        }

        /// <summary>
        /// Keeps the first of each (examid, classid) pair, compared as strings, using a linear
        /// search per record. For example, records (5,1), (5,1), (5,2) give Key "5"/Value "1" and
        /// Key "5"/Value "2".
        /// </summary>
        public static List<KeyValueModel> getDistinctByExam(List<ExerciseHistoryModel> uploadExamHistoryList)
        {
            List<KeyValueModel> kvList = new List<KeyValueModel>();
            foreach (ExerciseHistoryModel item in uploadExamHistoryList)
            {
                if (kvList.Find(d => d.Key == item.examid.ToString() && d.Value == item.classid.ToString()) == null)
                {
                    KeyValueModel model = new KeyValueModel();
                    model.Key = item.examid.ToString();
                    model.Value = item.classid.ToString();
                    kvList.Add(model);

                }
            }
            return kvList;
        }

        private void UploadResultForm_Paint(object sender, PaintEventArgs e)
        {
            // The working area excludes the taskbar; this runs on every Paint.
            int left = Screen.PrimaryScreen.WorkingArea.Right - this.Width;
            int top = Screen.PrimaryScreen.WorkingArea.Bottom - this.Height;
            Location = new Point(left, top);
            AnimateWindow(this.Handle, 1000, AW_SLIDE | AW_VER_NEGATIVE | AW_ACTIVE);
        }

        private const Int32 AW_HOR_POSITIVE = 0x00000001;
        private const Int32 AW_HOR_NEGATIVE = 0x00000002;
        private const Int32 AW_VER_POSITIVE = 0x00000004;
        private const Int32 AW_VER_NEGATIVE = 0x00000008;
        private const Int32 AW_CENTER = 0x00000010;
        private const Int32 AW_HIDE = 0x00010000;
        private const Int32 AW_ACTIVE = 0x00020000;
        private const Int32 AW_SLIDE = 0x00040000;
        private const Int32 AW_BLEND = 0x00080000;

        [DllImport("user32")]
        private static extern bool AnimateWindow(IntPtr hwnd, Int32 dwTime, Int32 dwFlags);

        /// <summary>
        /// Close raises FormClosing, which plays the slide-down animation.
        /// </summary>
        private void formClose_timer_Tick(object sender, EventArgs e)
        {
            if (UploadCloseAction != null)
            {
                UploadCloseAction();
            }
            this.Close();
        }

        private IContainer components = null;
        private Timer formClose_timer;
        private ProgressBar pb_show;
        private Label lb_ok_title;
        private Label lb_no_title;
        private Label lb_count_title;
        private Label lb_count;
        private Label lb_ok;
        private Label lb_no;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.formClose_timer = new Timer(this.components);
            this.pb_show = new ProgressBar();
            this.lb_ok_title = new Label();
            this.lb_no_title = new Label();
            this.lb_count_title = new Label();
            this.lb_count = new Label();
            this.lb_ok = new Label();
            this.lb_no = new Label();
            this.SuspendLayout();
            // 
            // formClose_timer
            // 
            this.formClose_timer.Enabled = true;
            this.formClose_timer.Interval = 3000;
            this.formClose_timer.Tick += new EventHandler(this.formClose_timer_Tick);
            // 
            // pb_show
            // 
            this.pb_show.Location = new Point(12, 21);
            this.pb_show.Name = "pb_show";
            this.pb_show.Size = new Size(253, 17);
            this.pb_show.TabIndex = 0;
            // 
            // lb_ok_title
            // 
            this.lb_ok_title.AutoSize = true;
            this.lb_ok_title.ForeColor = Color.Green;
            this.lb_ok_title.Location = new Point(106, 55);
            this.lb_ok_title.Name = "lb_ok_title";
            this.lb_ok_title.Size = new Size(41, 12);
            this.lb_ok_title.TabIndex = 1;
            this.lb_ok_title.Text = "成功：";
            // 
            // lb_no_title
            // 
            this.lb_no_title.AutoSize = true;
            this.lb_no_title.ForeColor = Color.FromArgb(192, 0, 0);
            this.lb_no_title.Location = new Point(197, 55);
            this.lb_no_title.Name = "lb_no_title";
            this.lb_no_title.Size = new Size(41, 12);
            this.lb_no_title.TabIndex = 2;
            this.lb_no_title.Text = "失败：";
            // 
            // lb_count_title
            // 
            this.lb_count_title.AutoSize = true;
            this.lb_count_title.Location = new Point(19, 55);
            this.lb_count_title.Name = "lb_count_title";
            this.lb_count_title.Size = new Size(41, 12);
            this.lb_count_title.TabIndex = 3;
            this.lb_count_title.Text = "总计：";
            // 
            // lb_count
            // 
            this.lb_count.AutoSize = true;
            this.lb_count.Location = new Point(66, 55);
            this.lb_count.Name = "lb_count";
            this.lb_count.Size = new Size(11, 12);
            this.lb_count.TabIndex = 4;
            this.lb_count.Text = "0";
            // 
            // lb_ok
            // 
            this.lb_ok.AutoSize = true;
            this.lb_ok.ForeColor = Color.Green;
            this.lb_ok.Location = new Point(153, 55);
            this.lb_ok.Name = "lb_ok";
            this.lb_ok.Size = new Size(11, 12);
            this.lb_ok.TabIndex = 5;
            this.lb_ok.Text = "0";
            // 
            // lb_no
            // 
            this.lb_no.AutoSize = true;
            this.lb_no.ForeColor = Color.FromArgb(192, 0, 0);
            this.lb_no.Location = new Point(244, 55);
            this.lb_no.Name = "lb_no";
            this.lb_no.Size = new Size(11, 12);
            this.lb_no.TabIndex = 6;
            this.lb_no.Text = "0";
            // 
            // UploadResultForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(277, 76);
            this.Controls.Add(this.lb_no);
            this.Controls.Add(this.lb_ok);
            this.Controls.Add(this.lb_count);
            this.Controls.Add(this.lb_count_title);
            this.Controls.Add(this.lb_no_title);
            this.Controls.Add(this.lb_ok_title);
            this.Controls.Add(this.pb_show);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UploadResultForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "上传进度";
            this.TopMost = true;
            this.FormClosing += new FormClosingEventHandler(this.UploadResultForm_FormClosing);
            this.Shown += new EventHandler(this.UploadResultForm_Shown);
            this.Paint += new PaintEventHandler(this.UploadResultForm_Paint);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
