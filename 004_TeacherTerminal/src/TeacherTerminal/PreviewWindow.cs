/*
 * Shows a fixed-size dialog that, when it loads, fetches the exercises for the given course and
 * class. It builds them into one HTML page and displays it in the embedded browser. For each
 * exercise the page shows the id, a shortened plain-text subject, the question type and the topic
 * content. The course passed to the constructor is the only input, and it is read in the Load
 * handler.
 */
namespace TeacherTerminal
{
    using Business;
    using TeacherTerminal.Comm;
    using Model;
    using Model.Enum;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using CommHelp = global::Comm.CommHelp;

    public class PreviewWindow : Form
    {
        /// <summary>
        /// Its CourseID and ClassID select the exercises, and its CourseID is also passed when
        /// image paths are rewritten.
        /// </summary>
        private CoursesModel course;
        private IContainer components = null;
        private Label lbl_title;
        private Panel panel_title;
        private Panel panel_Form;
        private WebBrowserEx webBrowser1;
        private string webStyle = "font-family: 'Microsoft YaHei','Microsoft YaHei UI','Source Sans Pro','Helvetica Neue',Raleway,Arial,sans-serif;font-size: 16px;color: #333333;";

        public PreviewWindow(CoursesModel currentCourse)
        {
            this.course = currentCourse;
            this.InitializeComponent();
        }

        private void PreviewWindow_Load(object sender, EventArgs e)
        {
            try
            {
                // The page starts with a style block that fixes the body at 500px wide, narrower
                // than the 550px browser control.
                string body = "<style> body{width:500px;height:100%;}</style>";
                ExerciseBus bus = new ExerciseBus();
                foreach (ExerciseListModel exercise in bus.GetExer(Convert.ToInt32(this.course.CourseID), Convert.ToInt32(this.course.ClassID)))
                {
                    string questionType = CommHelp.ParseEnumName<Enum_QuestionType>(exercise.question_type.ToString()).ToString();
                    string title = CommHelp.StripHtmlTag(exercise.subject);
                    // Subjects longer than 10 characters after tag stripping are cut to 10 and
                    // given an ellipsis, so a 25-character subject shows as 13 characters.
                    if (title.Length > 10)
                    {
                        title = title.Substring(0, 10) + "...";
                    }
                    body = body + "<p style=\"" + this.webStyle + "\">" + exercise.id + "-" + title + "(" + questionType + ")</p>";
                    body = body + CommHelp.ReplaceImgUrlToLocalPath(exercise.id.ToString(), exercise.topic, this.course.CourseID.ToString(), SysInfo.CoursesPath) + "<p style=\"border-bottom: 1px dashed #9A9A9A;\"></p>";
                }
                // Removes HTML comments and allows optional whitespace inside the markers; the
                // lazy match stops at the first closing marker, so text between two comments is
                // kept.
                string html = Regex.Replace(body, "<\\s?!\\s?-\\s?-.*?-\\s?-\\s?>", "");
                this.webBrowser1.DocumentText = CommHelp.WrapHtmlHead(html);
            }
            catch (Exception exception)
            {
                CommHelp.ShowInfo(exception.Message);
                // The message is shown first, then the exception still propagates out of the Load
                // handler.
                throw;
            }
        }

        private void panel_title_Paint(object sender, PaintEventArgs e)
        {
            // Light grey 1px borders on the left, top and right, and a blue 1px border along the
            // bottom.
            ControlPaint.DrawBorder(e.Graphics, this.panel_title.ClientRectangle, Color.FromArgb(0xcc, 0xcc, 0xcc), 1, ButtonBorderStyle.Solid, Color.FromArgb(0xcc, 0xcc, 0xcc), 1, ButtonBorderStyle.Solid, Color.FromArgb(0xcc, 0xcc, 0xcc), 1, ButtonBorderStyle.Solid, Color.FromArgb(0x7f, 0xbf, 0xfd), 1, ButtonBorderStyle.Solid);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panel_Form = new Panel();
            this.webBrowser1 = new WebBrowserEx();
            this.panel_title = new Panel();
            this.lbl_title = new Label();
            this.panel_Form.SuspendLayout();
            this.panel_title.SuspendLayout();
            base.SuspendLayout();
            this.panel_Form.BorderStyle = BorderStyle.FixedSingle;
            this.panel_Form.Controls.Add(this.webBrowser1);
            this.panel_Form.Controls.Add(this.panel_title);
            this.panel_Form.Dock = DockStyle.Fill;
            this.panel_Form.Location = new Point(0, 0);
            this.panel_Form.Name = "panel_Form";
            this.panel_Form.Size = new Size(554, 480);
            this.panel_Form.TabIndex = 0;
            this.webBrowser1.Location = new Point(0, 76);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new Size(550, 400);
            this.webBrowser1.TabIndex = 7;
            this.webBrowser1.WebBrowserShortcutsEnabled = false;
            this.panel_title.BackColor = Color.White;
            this.panel_title.Controls.Add(this.lbl_title);
            this.panel_title.Location = new Point(0, 0);
            this.panel_title.Name = "panel_title";
            this.panel_title.Size = new Size(553, 76);
            this.panel_title.TabIndex = 6;
            this.panel_title.Paint += new PaintEventHandler(this.panel_title_Paint);
            this.lbl_title.AutoSize = true;
            this.lbl_title.Font = new Font("微软雅黑", 24f, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.lbl_title.ForeColor = Color.FromArgb(84, 195, 28);
            this.lbl_title.Location = new Point(193, 18);
            this.lbl_title.Name = "lbl_title";
            this.lbl_title.Size = new Size(146, 42);
            this.lbl_title.TabIndex = 5;
            this.lbl_title.Text = "预览试题";
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            base.ClientSize = new Size(554, 480);
            
            base.Controls.Add(this.panel_Form);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "PreviewWindow";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "预览试题";
            base.Load += new EventHandler(this.PreviewWindow_Load);
            this.panel_Form.ResumeLayout(false);
            this.panel_title.ResumeLayout(false);
            this.panel_title.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}
